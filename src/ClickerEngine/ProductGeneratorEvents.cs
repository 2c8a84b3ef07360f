/*
 * Wires the fifteen generator shop buttons to purchase requests. HookGeneratorEvents attaches one
 * click handler per button, and each handler asks ClickGameManager.Instance to buy the generator
 * type matching its position, so the button at index i buys the generator built from definition
 * index i. The handlers keep no state of their own and need no call order beyond the hook running
 * once the buttons exist.
 */
namespace ClickerEngine
{
	using System.Collections.Generic;
	#region Engine
	public class ProductGeneratorEvents
	{

		#region Engine
		public static void HookGeneratorEvents( List<UIShopButtonComponent> GeneratorButtons )
		{
			// Hooks nothing at all unless the list exists and has at least fifteen entries;
			// entries past index 14 stay unhooked. Handlers are added with +=, so calling again
			// subscribes every button a second time and one click would then request two
			// purchases.
			if ( GeneratorButtons != null && GeneratorButtons.Count > 14 )
			{
				GeneratorButtons[0].btn_Buy.UIItem.OnClick += OnGenerator1Pressed;
				GeneratorButtons[1].btn_Buy.UIItem.OnClick += OnGenerator2Pressed;
				GeneratorButtons[2].btn_Buy.UIItem.OnClick += OnGenerator3Pressed;
				GeneratorButtons[3].btn_Buy.UIItem.OnClick += OnGenerator4Pressed;
				GeneratorButtons[4].btn_Buy.UIItem.OnClick += OnGenerator5Pressed;
				GeneratorButtons[5].btn_Buy.UIItem.OnClick += OnGenerator6Pressed;
				GeneratorButtons[6].btn_Buy.UIItem.OnClick += OnGenerator7Pressed;
				GeneratorButtons[7].btn_Buy.UIItem.OnClick += OnGenerator8Pressed;
				GeneratorButtons[8].btn_Buy.UIItem.OnClick += OnGenerator9Pressed;
				GeneratorButtons[9].btn_Buy.UIItem.OnClick += OnGenerator10Pressed;
				GeneratorButtons[10].btn_Buy.UIItem.OnClick += OnGenerator11Pressed;
				GeneratorButtons[11].btn_Buy.UIItem.OnClick += OnGenerator12Pressed;
				GeneratorButtons[12].btn_Buy.UIItem.OnClick += OnGenerator13Pressed;
				GeneratorButtons[13].btn_Buy.UIItem.OnClick += OnGenerator14Pressed;
				GeneratorButtons[14].btn_Buy.UIItem.OnClick += OnGenerator15Pressed;
			}
		}
		#region Input Methodes
		/// <summary>
		/// Button 0 maps to Level1Generator, whose constructor loads definition index 0; the
		/// numbers in handler and class names run one higher than the list index.
		/// </summary>
		static void OnGenerator1Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level1Generator>();
		}
		static void OnGenerator2Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level2Generator>();
		}
		static void OnGenerator3Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level3Generator>();
		}
		static void OnGenerator4Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level4Generator>();
		}
		static void OnGenerator5Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level5Generator>();
		}
		static void OnGenerator6Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level6Generator>();
		}
		static void OnGenerator7Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level7Generator>();
		}
		static void OnGenerator8Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level8Generator>();
		}
		static void OnGenerator9Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level9Generator>();
		}
		static void OnGenerator10Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level10Generator>();
		}
		static void OnGenerator11Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level11Generator>();
		}
		static void OnGenerator12Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level12Generator>();
		}
		static void OnGenerator13Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level13Generator>();
		}
		static void OnGenerator14Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level14Generator>();
		}
		static void OnGenerator15Pressed()
		{
			ClickGameManager.Instance.OnBuyGenerator<Level15Generator>();
		}
		#endregion
		#endregion
	}
	#endregion
}
