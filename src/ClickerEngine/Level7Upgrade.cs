namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 5 (id 6); reads UpgradeDefinitions[5].
	/// </summary>
	public class Level7Upgrade : ProductUpgrade
	{
		public Level7Upgrade()
		{
			ConstructFromIndex( 6 );
		}
	}
}
