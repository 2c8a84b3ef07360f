/*
 * Lazily builds a single catalogue of block skins, loads each item's saved state, and makes sure
 * one item is equipped. A click on an item either equips it, if it is already bought, or tries to
 * buy it. A purchase spends currency when the player has enough. Otherwise it offers an in-app
 * purchase, remembers the item, and retries the buy when billing reports success. Equipping keeps
 * at most one item equipped, refreshes the customise menu, and saves every item's state.
 */
using UnityEngine;

public class CustomisableItems
{
	/// <summary>
	/// Created on the first read of Instance; the constructor runs InitItems, which also subscribes
	/// to billing events.
	/// </summary>
	private static CustomisableItems _Instance;
	private BetterList<CustomisableItemDefinition> m_Definitions;
	/// <summary>
	/// Item the player agreed to buy currency for; OnIAPBought retries it, and a successful BuyItem
	/// clears it.
	/// </summary>
	private CustomisableItemDefinition m_WaitingToBuyItem;

	/// <summary>
	/// Raised by EquipItem with the definition that just became equipped.
	/// </summary>
	public System.Action<CustomisableItemDefinition> OnItemEquipped;

	private CustomisableItems(){
		InitItems();
	}

	public static CustomisableItems Instance{
		get{
			_Instance = _Instance ?? new CustomisableItems();
			return _Instance;
		}
	}
	
	private void AddItem(string name, int cost, int levelRequired, string texPath, string iconName){
		this.AddItem(name, name, cost, levelRequired, texPath, iconName, false);
	}
	
	private void AddItem(string displayName, string name, int cost, int levelRequired, string texPath, string iconName){
		this.AddItem(displayName, name, cost, levelRequired, texPath, iconName, false);
	}
	
	private void AddItem(string name, int cost, int levelRequired, string texPath, string iconName, bool isDefault){
		this.AddItem(name, name, cost, levelRequired, texPath, iconName, isDefault);
	}
	
	/// <summary>
	/// All other overloads end here; every price is in IAP currency, with the int cost cast to
	/// ulong.
	/// </summary>
	private void AddItem(string displayName, string name, int cost, int levelRequired, string texPath, string iconName, bool isDefault){
		m_Definitions.Add(new CustomisableItemDefinition(displayName, name, new ItemCost(){ Cost = (ulong)cost, Currency = eCurrency.IAPCurrency }, levelRequired, texPath, iconName, isDefault));
	}

	void InitItems() {

		this.m_Definitions = new BetterList<CustomisableItemDefinition>();
		// Grass is free and the only default item, so it is what gets equipped when no saved item
		// is equipped.
		this.AddItem("Grass",				0, 	10, "BlockTextures/grass", 			"grass", true);
		this.AddItem("Oak Log",				10, 10, "BlockTextures/oak-log", 		"oak-log");
		this.AddItem("Oak Planks", 			12, 11, "BlockTextures/oak-planks", 	"oak-planks");
		this.AddItem("Cobblestone", 		14, 12, "BlockTextures/cobble", 		"cobble");
		this.AddItem("Gravel", 				17, 13, "BlockTextures/gravel", 		"gravel");
		this.AddItem("Sand", 				20, 14, "BlockTextures/sand", 			"sand");
		this.AddItem("Sandstone", 			23, 15, "BlockTextures/sandstone", 		"sandstone");
		// Shown as "Pumpkin" but saved under "Crafting Table", so its save key is
		// "custom-craftingtable".
		this.AddItem("Pumpkin", "Crafting Table", 27, 16, "BlockTextures/craftingtable", 	"craftingtable");
		this.AddItem("Bookshelf", 			33, 17, "BlockTextures/bookshelf", 		"bookshelf");
		this.AddItem("Hay", 				38, 18, "BlockTextures/hay", 			"hay");
		this.AddItem("Coal", 				46, 19, "BlockTextures/coal", 			"coal");
		this.AddItem("Stone Brick",			54, 20, "BlockTextures/stone-brick",	"stone-brick");
		this.AddItem("Brick", 				64, 21, "BlockTextures/brick",			"brick");
		this.AddItem("Iron Ore", 			76, 22, "BlockTextures/iron-ore", 		"iron-ore");
		this.AddItem("Gold Ore", 			89, 23, "BlockTextures/gold-ore", 		"gold-ore");
		this.AddItem("Lapis Ore", 			106, 25, "BlockTextures/lapis-ore", 	"lapis-ore");
		this.AddItem("Redstone Ore", 		125, 26, "BlockTextures/redstone-ore", 	"redstone-ore");
		this.AddItem("Diamond Ore", 		148, 28, "BlockTextures/diamond-ore", 	"diamond-ore");
		this.AddItem("TNT", 				175, 30, "BlockTextures/tnt",			"tnt");
		this.AddItem("Obsidian", 			208, 32, "BlockTextures/obsidian",		"obsidian");
		this.AddItem("Hell Block", 			246, 34, "BlockTextures/hell-block",	"hell-block");
		this.AddItem("Hell Brick", 			291, 36, "BlockTextures/hell-brick",	"hell-brick");
		this.AddItem("Glowing Stone", 		344, 39, "BlockTextures/glowstone",		"glowstone");
		this.AddItem("Iron Block", 			407, 41, "BlockTextures/iron-block",	"iron-block");
		this.AddItem("Gold Block", 			482, 44, "BlockTextures/gold-block",	"gold-block");
		this.AddItem("Lapis Block", 		570, 47, "BlockTextures/lapis-block",	"lapis-block");
		this.AddItem("Redstone Block", 		675, 50, "BlockTextures/redstone-block","redstone-block");
		this.AddItem("Diamond Block", 		799, 53, "BlockTextures/diamond-block", "diamond-block");

		// Loads every item's saved state and notes whether any of them is Equipped.
		var foundEquippedItem = false;
		for(var i = 0; i < this.m_Definitions.size; ++i){
			this.m_Definitions[i].Load();
			if(this.m_Definitions[i].ItemState == CustomisableItemState.Equipped){
				foundEquippedItem = true;
			}
		}
		
		// With none equipped, the first IsDefault item is equipped, which also saves all states;
		// OnItemEquipped has no listeners yet at this point.
		if(foundEquippedItem == false){
			for(var i = 0; i < m_Definitions.size; ++i){
				if(this.m_Definitions[i].IsDefault)
				{
					this.EquipItem( this.m_Definitions[i] );
					break;
				}
			}
		}

		// Subscribed once per instance; the handler does nothing unless an item is waiting to be
		// bought.
		BillingManager.Find().OnPurchaseSuccess += OnIAPBought;
	}

	/// <summary>
	/// Returns the live list, so changes made by callers change the catalogue itself.
	/// </summary>
	public BetterList<CustomisableItemDefinition> GetDefinitions(){
		return this.m_Definitions;
	}
	
	public void CustomisableItemClicked(CustomisableItemDefinition definition){
		if(definition.ItemState == CustomisableItemState.Equipped){
			// we already have this item equipped
			Debug.Log("CustomisableItemState.Equipped");
		} else if(definition.ItemState == CustomisableItemState.Bought){
			// we already bought it but haven't equipped it
			EquipItem( definition );
			
			QuatenixLibs.QuatenixAnalytics.EquippedItem(definition.Name);
		} else if(definition.ItemState == CustomisableItemState.NotBought){
			// Lets try and purchase it
			BuyItem( definition );
		}
	}

	/// <summary>
	/// Walks the whole list: the target becomes Equipped and any other Equipped item drops back to
	/// Bought; if the target isn't in the list, nothing ends up equipped.
	/// </summary>
	void EquipItem(CustomisableItemDefinition definition){
		for(var i = 0; i < m_Definitions.size; ++i){
			if(this.m_Definitions[i] == definition)
			{
				this.m_Definitions[i].ItemState = CustomisableItemState.Equipped;
				
				if(OnItemEquipped != null)
				{
					OnItemEquipped.Invoke(this.m_Definitions[i]);
				}
			} else {
				if(this.m_Definitions[i].ItemState == CustomisableItemState.Equipped)
				{
					this.m_Definitions[i].ItemState = CustomisableItemState.Bought;
				}
			}
		}
		
		// The menu refresh is skipped when no customise menu exists.
		if(ClickerEngine.MenuManager.Instance.CustomiseMenu != null) {
			ClickerEngine.MenuManager.Instance.CustomiseMenu.UpdateAllButtons();
		}
		
		// Saves every item, because two states can change in a single call.
		this.SaveAll();
	}

	void BuyItem(CustomisableItemDefinition definition){
		// Stops a second charge, such as when OnIAPBought retries an item that was already bought.
		if(definition.ItemState != CustomisableItemState.NotBought){
			return;
		}

		// Equips the item only when the spend succeeds, then clears any pending purchase.
		if(ClickerEngine.ClickGameManager.Instance.SpendCurrencyIfPossible(definition.Price))
		{
			this.EquipItem(definition);
			
			QuatenixLibs.QuatenixAnalytics.BoughtItem(definition.Name, definition.Price.Cost);

			this.m_WaitingToBuyItem = null;
		} else {
			// On YES the item is remembered and an IAP sized to its price is started; on any other
			// answer nothing changes.
			QuatenixMsgBox.Show("Not Enough " + ClickerEngine.ClickGameManager.Instance.FormattedCurrencyType(definition.Price), "Would you like to buy more?", QuatenixMsgBoxType.YES_NO, delegate(QuatenixMsgBoxResponse response){
				if(response == QuatenixMsgBoxResponse.YES){
					this.m_WaitingToBuyItem = definition;
					ClickerEngine.ClickGameManager.Instance.BuyIAPForItemCost( definition.Price );
				}
			});
		}
	}

	/// <summary>
	/// Returns the first Equipped item, or null if none is equipped.
	/// </summary>
	public CustomisableItemDefinition GetEquippedItem(){

		for(var i = 0; i < this.m_Definitions.size; ++i){
			if(this.m_Definitions[i].ItemState == CustomisableItemState.Equipped)
			{
				return this.m_Definitions[i];
			}
		}
		
		return null;
	}
	
	void SaveAll(){
		for(var i = 0; i < m_Definitions.size; ++i){
			this.m_Definitions[i].Save();
		}
	}

	// Buy Item Callbacks -------------

	void OnIAPBought(object sender, BillingSuccessEventArgs item)
	{
		// Any successful purchase retries the pending item; if currency is still short, BuyItem
		// shows the prompt again.
		if(this.m_WaitingToBuyItem != null)
		{
			QuatenixLibs.QuatenixAnalytics.BoughtIAPForItem(this.m_WaitingToBuyItem, item.Item.Name );
			
			this.BuyItem( this.m_WaitingToBuyItem );
		}
	}
}
