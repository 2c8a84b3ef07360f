namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 3 (id 4); reads UpgradeDefinitions[3].
	/// </summary>
	public class Level5Upgrade : ProductUpgrade
	{
		public Level5Upgrade()
		{
			ConstructFromIndex( 4 );
		}
	}
}
