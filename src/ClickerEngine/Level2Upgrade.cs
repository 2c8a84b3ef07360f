namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 0 (id 1); reads UpgradeDefinitions[0].
	/// </summary>
	public class Level2Upgrade : ProductUpgrade
	{
		public Level2Upgrade()
		{
			ConstructFromIndex( 1 );
		}
	}
}
