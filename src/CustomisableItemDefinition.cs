/*
 * Describes one purchasable block skin with its price, level requirement and art paths. It
 * persists its NotBought/Bought/Equipped state through SaveData under a key built from its name.
 */
using UnityEngine;

public class CustomisableItemDefinition
{
	public string 						DisplayName;
	public string 						Name; 
	public ItemCost						Price;
	public string						TexturePath;
	public string						IconName;
	public int							LevelRequired;
	public CustomisableItemState		ItemState;

	public bool							IsDefault;

	public CustomisableItemDefinition(){
	}
	
	/// <summary>
	/// Uses one string as both the display name and the save-key name.
	/// </summary>
	public CustomisableItemDefinition(string name, ItemCost price, int levelRequired, string texPath, string iconName, bool isDefault) {
		this.DisplayName = name;
		this.Name = name;
		this.Price = price;
		this.TexturePath = texPath;
		this.IconName = iconName;
		this.LevelRequired = levelRequired;
		this.IsDefault = isDefault;
	}
	
	public CustomisableItemDefinition(string displayName, string name, ItemCost price, int levelRequired, string texPath, string iconName, bool isDefault) {
		this.DisplayName = displayName;
		this.Name = name;
		this.Price = price;
		this.TexturePath = texPath;
		this.IconName = iconName;
		this.LevelRequired = levelRequired;
		this.IsDefault = isDefault;
	}

	public void Load(){
		// The key is lowercased with spaces removed, so "Oak Log" is stored under "custom-oaklog".
		this.ItemState = (CustomisableItemState)SaveData.GetIntSecure("custom-" + Name.ToLower().Replace(" ", string.Empty));
	}
	
	public void Save(){
		SaveData.SetIntSecure("custom-" + Name.ToLower().Replace(" ", string.Empty), (int)this.ItemState);
	}
}

/// <summary>
/// Saved as its int value, so reordering members would remap existing saves.
/// </summary>
public enum CustomisableItemState {
	NotBought,
	Bought,
	Equipped,
}
