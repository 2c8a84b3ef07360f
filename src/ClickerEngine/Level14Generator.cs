/*
 * Generator built from definition index 13, with static SellValue 25600.
 */
namespace ClickerEngine
{
	public class Level14Generator : ProductGenerator
	{
		public static int SellValue = 25600;
		public Level14Generator()
		{
			ConstructFromIndex( 13 );
		}
	}
}
