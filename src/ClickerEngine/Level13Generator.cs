/*
 * Generator built from definition index 12, with static SellValue 25600.
 */
namespace ClickerEngine
{
	public class Level13Generator : ProductGenerator
	{
		public static int SellValue = 25600;
		public Level13Generator()
		{
			ConstructFromIndex( 12 );
		}
	}
}
