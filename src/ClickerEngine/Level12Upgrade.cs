namespace ClickerEngine
{
	/// <summary>
	/// The upgrade of generator 10 (id 11); reads UpgradeDefinitions[10].
	/// </summary>
	public class Level12Upgrade : ProductUpgrade
	{
		public Level12Upgrade()
		{
			ConstructFromIndex( 11 );
		}
	}
}
