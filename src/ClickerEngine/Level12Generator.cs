/*
 * Generator built from definition index 11, with static SellValue 25600.
 */
namespace ClickerEngine
{
	public class Level12Generator : ProductGenerator
	{
		public static int SellValue = 25600;
		public Level12Generator()
		{
			ConstructFromIndex( 11 );
		}
	}
}
