/*
 * Generator built from definition index 0, with static SellValue 10.
 */
namespace ClickerEngine
{
	public class Level1Generator : ProductGenerator
	{
		public static int SellValue = 10;
		public Level1Generator()
		{
			ConstructFromIndex( 0 );
		}
	}
}
