/*
 * Generator built from definition index 14, with static SellValue 25600.
 */
namespace ClickerEngine
{
	public class Level15Generator : ProductGenerator
	{
		public static int SellValue = 25600;
		public Level15Generator()
		{
			ConstructFromIndex( 14 );
		}
	}
}
