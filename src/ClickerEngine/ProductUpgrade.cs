namespace ClickerEngine
{
	/// <summary>
	/// One owned step of an upgrade. Id 0 is the click upgrade; id g+1 is the upgrade of
	/// generator g.
	/// </summary>
	public class ProductUpgrade
	{
		public int id;
		public long Cost;

		/// <summary>
		/// Index 0 reads ClickUpgradeDefinition, any other index UpgradeDefinitions[index-1]; Cost
		/// is the definition's first price.
		/// </summary>
		protected void ConstructFromIndex( int index )
		{
			UpgradeDefinition definition = ( index == 0 ) ? GameConstants.Upgrades.ClickUpgradeDefinition : GameConstants.Upgrades.UpgradeDefinitions[index - 1];
			Cost = (long) definition.Prices[0].Cost;
			id = index;
		}

		/// <summary>
		/// Returns null for any index outside 0-12.
		/// </summary>
		public static ProductUpgrade CreateUpgradeFromIndex( int index )
		{
			switch ( index )
			{
				case 0:
					return new Level1Upgrade();
				case 1:
					return new Level2Upgrade();
				case 2:
					return new Level3Upgrade();
				case 3:
					return new Level4Upgrade();
				case 4:
					return new Level5Upgrade();
				case 5:
					return new Level6Upgrade();
				case 6:
					return new Level7Upgrade();
				case 7:
					return new Level8Upgrade();
				case 8:
					return new Level9Upgrade();
				case 9:
					return new Level10Upgrade();
				case 10:
					return new Level11Upgrade();
				case 11:
					return new Level12Upgrade();
				case 12:
					return new Level13Upgrade();
				default:
					return null;
			}
		}
	}
}
