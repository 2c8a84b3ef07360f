namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 1 (id 2); reads UpgradeDefinitions[1].
	/// </summary>
	public class Level3Upgrade : ProductUpgrade
	{
		public Level3Upgrade()
		{
			ConstructFromIndex( 2 );
		}
	}
}
