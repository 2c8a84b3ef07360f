/*
 * Generator built from definition index 2, with static SellValue 50.
 */
namespace ClickerEngine
{
	public class Level3Generator : ProductGenerator
	{
		public static int SellValue = 50;
		public Level3Generator()
		{
			ConstructFromIndex( 2 );
		}
	}
}
