namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 7 (id 8); reads UpgradeDefinitions[7].
	/// </summary>
	public class Level9Upgrade : ProductUpgrade
	{
		public Level9Upgrade()
		{
			ConstructFromIndex( 8 );
		}
	}
}
