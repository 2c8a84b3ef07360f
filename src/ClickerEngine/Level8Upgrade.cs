namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 6 (id 7); reads UpgradeDefinitions[6].
	/// </summary>
	public class Level8Upgrade : ProductUpgrade
	{
		public Level8Upgrade()
		{
			ConstructFromIndex( 7 );
		}
	}
}
