/*
 * Generator built from definition index 6, with static SellValue 800.
 */
namespace ClickerEngine
{
	public class Level7Generator : ProductGenerator
	{
		public static int SellValue = 800;
		public Level7Generator()
		{
			ConstructFromIndex( 6 );
		}
	}
}
