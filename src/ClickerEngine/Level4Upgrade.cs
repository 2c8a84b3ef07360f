namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 2 (id 3); reads UpgradeDefinitions[2].
	/// </summary>
	public class Level4Upgrade : ProductUpgrade
	{
		public Level4Upgrade()
		{
			ConstructFromIndex( 3 );
		}
	}
}
