/*
 * Generator built from definition index 7, with static SellValue 1600.
 */
namespace ClickerEngine
{
	public class Level8Generator : ProductGenerator
	{
		public static int SellValue = 1600;
		public Level8Generator()
		{
			ConstructFromIndex( 7 );
		}
	}
}
