namespace ClickerEngine
{
	/// <summary>
	/// The click upgrade (id 0); reads ClickUpgradeDefinition.
	/// </summary>
	public class Level1Upgrade : ProductUpgrade
	{
		public Level1Upgrade()
		{
			ConstructFromIndex( 0 );
		}
	}
}
