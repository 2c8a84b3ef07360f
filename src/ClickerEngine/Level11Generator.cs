/*
 * Generator built from definition index 10, with static SellValue 12800.
 */
namespace ClickerEngine
{
	public class Level11Generator : ProductGenerator
	{
		public static int SellValue = 12800;
		public Level11Generator()
		{
			ConstructFromIndex( 10 );
		}
	}
}
