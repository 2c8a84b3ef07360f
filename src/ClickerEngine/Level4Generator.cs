/*
 * Generator built from definition index 3, with static SellValue 100.
 */
namespace ClickerEngine
{
	public class Level4Generator : ProductGenerator
	{
		public static int SellValue = 100;
		public Level4Generator()
		{
			ConstructFromIndex( 3 );
		}
	}
}
