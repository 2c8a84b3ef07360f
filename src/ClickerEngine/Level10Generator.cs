/*
 * Generator built from definition index 9, with static SellValue 6400.
 */
namespace ClickerEngine
{
	public class Level10Generator : ProductGenerator
	{
		public static int SellValue = 6400;
		public Level10Generator()
		{
			ConstructFromIndex( 9 );
		}
	}
}
