/*
 * Generator built from definition index 8, with static SellValue 3200.
 */
namespace ClickerEngine
{
	public class Level9Generator : ProductGenerator
	{
		public static int SellValue = 3200;
		public Level9Generator()
		{
			ConstructFromIndex( 8 );
		}
	}
}
