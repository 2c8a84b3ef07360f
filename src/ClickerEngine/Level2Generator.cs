/*
 * Generator built from definition index 1, with static SellValue 25.
 */
namespace ClickerEngine
{
	public class Level2Generator : ProductGenerator
	{
		public static int SellValue = 25;
		public Level2Generator()
		{
			ConstructFromIndex( 1 );
		}
	}
}
