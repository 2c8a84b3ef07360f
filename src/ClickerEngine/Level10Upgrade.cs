namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 8 (id 9); reads UpgradeDefinitions[8].
	/// </summary>
	public class Level10Upgrade : ProductUpgrade
	{
		public Level10Upgrade()
		{
			ConstructFromIndex( 9 );
		}
	}
}
