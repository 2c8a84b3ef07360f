/*
 * Generator built from definition index 4, with static SellValue 200.
 */
namespace ClickerEngine
{
	public class Level5Generator : ProductGenerator
	{
		public static int SellValue = 200;
		public Level5Generator()
		{
			ConstructFromIndex( 4 );
		}
	}
}
