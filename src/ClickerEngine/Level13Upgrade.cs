namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 11 (id 12); reads UpgradeDefinitions[11].
	/// </summary>
	public class Level13Upgrade : ProductUpgrade
	{
		public Level13Upgrade()
		{
			ConstructFromIndex( 12 );
		}
	}
}
