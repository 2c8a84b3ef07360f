/*
 * Holds an upgrade's prices and per-level multipliers, mapping a level to its multiplier.
 */
using UnityEngine;

public class UpgradeDefinition
{
	public string Name;
	public string ArtIconName;
	public ItemCost[] Prices;
	public float[] UpgradeMultiplications;
	public bool Available = false;

	public float GetMultiplicationForLevel(int level)
	{
		if(level <= 0)
		{
			return 1.0f;
		}
		
		if(this.UpgradeMultiplications == null || this.UpgradeMultiplications.Length <= 0)
		{
			return 1.0f;
		}
		
		// Level n reads index n−1; higher levels reuse the last entry, so level 5 with three
		// entries returns the third.
		if(level - 1 < this.UpgradeMultiplications.Length)
		{
			return this.UpgradeMultiplications[level - 1];
		} 
		else
		{
			return this.UpgradeMultiplications[this.UpgradeMultiplications.Length - 1];
		}
	}
}
