namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 9 (id 10); reads UpgradeDefinitions[9].
	/// </summary>
	public class Level11Upgrade : ProductUpgrade
	{
		public Level11Upgrade()
		{
			ConstructFromIndex( 10 );
		}
	}
}
