/*
 * Generator built from definition index 5, with static SellValue 400.
 */
namespace ClickerEngine
{
	public class Level6Generator : ProductGenerator
	{
		public static int SellValue = 400;
		public Level6Generator()
		{
			ConstructFromIndex( 5 );
		}
	}
}
