/*
 * Base for the tiered generators that produce blocks over time. Subclass constructors copy rate
 * and price from GameConstants.GeneratorDefinitions by index, CreateGeneratorFromIndex maps
 * indices 0 to 14 to those subclasses, and Update turns frame time into whole blocks and
 * experience.
 */
using UnityEngine;

namespace ClickerEngine
{
	public class ProductGenerator
	{
		public int id;
		public float ProductPerSecond = 0.0f;
		public long Cost = 1;
		public ProductGenerator()
		{}

		protected void ConstructFromIndex( int index )
		{
			ProductPerSecond = GameConstants.GeneratorDefinitions[index].ProductionPerSecond;
			Cost = GameConstants.GeneratorDefinitions[index].Price;
			id = index;
		}

		public void Update( SaveData save )
		{
			// Rate times frame time times the multiplier for the upgrade count at id+1, doubled
			// with the doubler; fractions pile up in the shared GameData.NewlyGeneratedProduct.
			// Example: 0.6 left plus 0.7 gives 1 block, keeps 0.3, and at level 4 adds 0.0125
			// experience.
			float val = Time.deltaTime * ProductPerSecond * GameConstants.Upgrades.UpgradeDefinitions[id].GetMultiplicationForLevel(save.numberOfUpgrades[id+1]);
			GameData.NewlyGeneratedProduct += val * ( GameData.HasBlockDoubler ? 2 : 1 );
			ulong whole = (ulong)GameData.NewlyGeneratedProduct;
			if(whole >= 1)
			{
				GameData.UnitsOfProduct.Value += whole;
				GameData.NewlyGeneratedProduct -= whole;
				ClickGameManager.Instance.ApplyExperience( whole * ( 0.05f / Mathf.Max( 1.0f, GameData.Levels.CurrentLevel.Value ) ) );
			}
		}
		/// <summary>
		/// Returns null for indices outside 0 to 14.
		/// </summary>
		public static ProductGenerator CreateGeneratorFromIndex( int index )
		{
			switch ( index )
			{
				case 0:
					return new Level1Generator();
				case 1:
					return new Level2Generator();
				case 2:
					return new Level3Generator();
				case 3:
					return new Level4Generator();
				case 4:
					return new Level5Generator();
				case 5:
					return new Level6Generator();
				case 6:
					return new Level7Generator();
				case 7:
					return new Level8Generator();
				case 8:
					return new Level9Generator();
				case 9:
					return new Level10Generator();
				case 10:
					return new Level11Generator();
				case 11:
					return new Level12Generator();
				case 12:
					return new Level13Generator();
				case 13:
					return new Level14Generator();
				case 14:
					return new Level15Generator();
				default:
					return null;
			}
		}
	}
}
