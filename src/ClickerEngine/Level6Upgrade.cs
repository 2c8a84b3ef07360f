namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 4 (id 5); reads UpgradeDefinitions[4].
	/// </summary>
	public class Level6Upgrade : ProductUpgrade
	{
		public Level6Upgrade()
		{
			ConstructFromIndex( 5 );
		}
	}
}
