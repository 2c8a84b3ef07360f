/*
 * Connects the shop's nine in-app purchase buttons to billing and applies each completed purchase.
 * HookIAPEvents stores the buttons in shared static state and makes each Buy click ask
 * BillingManager to purchase one item. HookIAPOnBoughtHandlers attaches reward code to each item's
 * OnBought event and re-labels the buttons when billing data arrives. Every reward handler first
 * logs an analytics event through OnFinishedIAP, then grants blocks, gems or the permanent
 * doubler. Labels are filled by OnIAPDataRecieved, which does nothing until a non-empty button
 * list is stored.
 */
namespace ClickerEngine
{
	using QuatenixLibs;
	using System;
	using System.Collections.Generic;
	#region Engine
	public class IAPEvents
	{

		#region InAppDelegates
		/// <summary>
		/// Shared by the click hooks and the label refresh; null until HookIAPEvents runs, which
		/// OnIAPDataRecieved checks before touching it.
		/// </summary>
		private static List<UIInAppComponent> m_InAppComponents;
		#endregion
		#region Engine
		/// <summary>
		/// Needs at least nine entries in fixed order: slot 0 the doubler, 1 to 5 block packs A to
		/// E, 6 to 8 gem packs A to C; a shorter list throws when indexed. Handlers are added with
		/// +=, so a second call subscribes every button again.
		/// </summary>
		public static void HookIAPEvents( List<UIInAppComponent> InAppPurchaseButtons )
		{
			m_InAppComponents = InAppPurchaseButtons;
			m_InAppComponents[0].btn_Buy.UIItem.OnClick += OnIAPBlockDoublerPressed;
			m_InAppComponents[1].btn_Buy.UIItem.OnClick += OnIAPBlocksAPressed;
			m_InAppComponents[2].btn_Buy.UIItem.OnClick += OnIAPBlocksBPressed;
			m_InAppComponents[3].btn_Buy.UIItem.OnClick += OnIAPBlocksCPressed;
			m_InAppComponents[4].btn_Buy.UIItem.OnClick += OnIAPBlocksDPressed;
			m_InAppComponents[5].btn_Buy.UIItem.OnClick += OnIAPBlocksEPressed;
			m_InAppComponents[6].btn_Buy.UIItem.OnClick += OnIAPGemsAPressed;
			m_InAppComponents[7].btn_Buy.UIItem.OnClick += OnIAPGemsBPressed;
			m_InAppComponents[8].btn_Buy.UIItem.OnClick += OnIAPGemsCPressed;

			// Fills the labels right away from whatever BillingItemCollection holds now, without
			// waiting for the billing data event.
			OnIAPDataRecieved( null, null );
		}
		/// <summary>
		/// Can run before or after HookIAPEvents, because the refresh handler skips work while no
		/// buttons are stored.
		/// </summary>
		public static void HookIAPOnBoughtHandlers()
		{
			BillingItemCollection.GiftPackA.OnBought += () =>
			{
				// Logged before the reward is added, so the analytics event records the balances
				// from before this purchase.
				OnFinishedIAP();
				GameData.UnitsOfProduct.Value += GameConstants.IAPGiftPackAReward;
			};
			BillingItemCollection.GiftPackB.OnBought += () =>
			{
				OnFinishedIAP();
				GameData.UnitsOfProduct.Value += GameConstants.IAPGiftPackBReward;
			};
			BillingItemCollection.GiftPackC.OnBought += () =>
			{
				OnFinishedIAP();
				GameData.UnitsOfProduct.Value += GameConstants.IAPGiftPackCReward;
			};
			BillingItemCollection.GiftPackD.OnBought += () =>
			{
				OnFinishedIAP();
				GameData.UnitsOfProduct.Value += GameConstants.IAPGiftPackDReward;
			};
			BillingItemCollection.GiftPackE.OnBought += () =>
			{
				OnFinishedIAP();
				GameData.UnitsOfProduct.Value += GameConstants.IAPGiftPackEReward;
			};
			BillingItemCollection.IAPCurrencyPackA.OnBought += () =>
			{
				// Passing true labels the analytics action as a gem purchase.
				OnFinishedIAP( true );
				GameData.IAPCurrency.Value += GameConstants.IAPDiamondPackAReward;
				// Gem balance is saved right after each gem pack; block packs call no save here.
				SaveData.SaveIAPCurrency();
			};
			BillingItemCollection.IAPCurrencyPackB.OnBought += () =>
			{
				OnFinishedIAP( true );
				GameData.IAPCurrency.Value += GameConstants.IAPDiamondPackBReward;
				SaveData.SaveIAPCurrency();
			};
			BillingItemCollection.IAPCurrencyPackC.OnBought += () =>
			{
				OnFinishedIAP( true );
				GameData.IAPCurrency.Value += GameConstants.IAPDiamondPackCReward;
				SaveData.SaveIAPCurrency();
			};
			BillingItemCollection.IAPBlockDoubler.OnBought += () =>
			{
				OnFinishedIAP();
				// The saved flag drives the 'Bought' price label; the in-memory flag doubles
				// output in ProductGenerator.Update.
				SaveData.IAPS.HasCoinDoubler = true;
				GameData.HasBlockDoubler = true;
				// Writes pending PlayerPrefs to disk immediately.
				UnityEngine.PlayerPrefs.Save();
			};
			BillingManager.Find().OnIAPDataRecieved += OnIAPDataRecieved;
		}
		static void OnFinishedIAP()
		{
			OnFinishedIAP( false );
		}
		/// <summary>
		/// Picks the action from two saved flags shared by gem and non-gem purchases. Example: a
		/// first gem pack logs 'First Gem Purchase' and sets HasBoughtIAP, a later block pack logs
		/// 'Second Purchase', and all after that log 'Further ...'.
		/// </summary>
		static void OnFinishedIAP( bool gems )
		{
			string action;
			if ( !SaveData.AnalyticsFlags.HasBoughtIAP )
			{
				SaveData.AnalyticsFlags.HasBoughtIAP = true;
				action = gems ? "First Gem Purchase" : "First Purchase";
			}
			else if ( !SaveData.AnalyticsFlags.HasBoughtSecondIAP )
			{
				SaveData.AnalyticsFlags.HasBoughtSecondIAP = true;
				action = gems ? "Second Gem Purchase" : "Second Purchase";
			}
			else
				action = gems ? "Further Gem Purchase" : "Further Purchase";

			// Values are read at call time, alongside the chosen action.
			QuatenixAnalytics.CustomEvent( "In App Purchase", new Dictionary<string, object>
			{
				{ "Action", action },
				{ "Gems", GameData.IAPCurrency.Value },
				{ "Blocks", GameData.UnitsOfProduct.Value },
				{ "Clicks", GameData.TotalClicks },
				{ "Gems Spent", SaveData.AnalyticsData.GemsSpent },
				{ "Blocks Spent", SaveData.AnalyticsData.BlocksSpent },
				{ "Gems Earned", SaveData.AnalyticsData.GemsEarned }
			} );
		}
		#region Input Methodes
		/// <summary>
		/// Each press plays the click sound and starts a purchase; rewards arrive later through the
		/// OnBought handlers, not here.
		/// </summary>
		static void OnIAPBlockDoublerPressed()
		{ 
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase(BillingItemCollection.IAPBlockDoubler);
		}
		static void OnIAPBlocksAPressed()
		{
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase(BillingItemCollection.GiftPackA);
		}
		static void OnIAPBlocksBPressed()
		{
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase(BillingItemCollection.GiftPackB);
		}
		static void OnIAPBlocksCPressed()
		{
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase( BillingItemCollection.GiftPackC );
		}
		static void OnIAPBlocksDPressed()
		{
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase( BillingItemCollection.GiftPackD );
		}
		static void OnIAPBlocksEPressed()
		{
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase( BillingItemCollection.GiftPackE );
		}
		static void OnIAPGemsAPressed()
		{
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase( BillingItemCollection.IAPCurrencyPackA );
		}
		static void OnIAPGemsBPressed()
		{
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase( BillingItemCollection.IAPCurrencyPackB );
		}
		static void OnIAPGemsCPressed()
		{
			AudioManager.PlayButtonPress();
			BillingManager.Find().Purchase( BillingItemCollection.IAPCurrencyPackC );
		}
		/// <summary>
		/// Serves both as the billing data handler and as a direct call from HookIAPEvents; its
		/// arguments are never read.
		/// </summary>
		static void OnIAPDataRecieved( object sender, EventArgs e )
		{
			// A non-empty list with fewer than nine entries still throws on the fixed indices
			// below.
			if ( m_InAppComponents == null || m_InAppComponents.Count <= 0 )
				return;

			m_InAppComponents[0].lbl_Desc.text = "Permanently doubles all blocks";
			// N0 gives group separators and no decimals in the current culture, e.g. 10000 becomes
			// '10,000' under en-US.
			m_InAppComponents[1].lbl_Desc.text = GameConstants.IAPGiftPackAReward.ToString( "N0" ) + " Blocks";
			m_InAppComponents[2].lbl_Desc.text = GameConstants.IAPGiftPackBReward.ToString( "N0" ) + " Blocks";
			m_InAppComponents[3].lbl_Desc.text = GameConstants.IAPGiftPackCReward.ToString( "N0" ) + " Blocks";
			m_InAppComponents[4].lbl_Desc.text = GameConstants.IAPGiftPackDReward.ToString( "N0" ) + " Blocks";
			m_InAppComponents[5].lbl_Desc.text = GameConstants.IAPGiftPackEReward.ToString( "N0" ) + " Blocks";
			m_InAppComponents[6].lbl_Desc.text = GameConstants.IAPDiamondPackAReward.ToString( "N0" ) + " Gems";
			m_InAppComponents[7].lbl_Desc.text = GameConstants.IAPDiamondPackBReward.ToString( "N0" ) + " Gems";
			m_InAppComponents[8].lbl_Desc.text = GameConstants.IAPDiamondPackCReward.ToString( "N0" ) + " Gems";

			// Once the doubler is owned, its price is replaced by 'Bought'.
			m_InAppComponents[0].lbl_Price.text = SaveData.IAPS.HasCoinDoubler ? "Bought" : BillingItemCollection.IAPBlockDoubler.Price;
			m_InAppComponents[1].lbl_Price.text = BillingItemCollection.GiftPackA.Price;
			m_InAppComponents[2].lbl_Price.text = BillingItemCollection.GiftPackB.Price;
			m_InAppComponents[3].lbl_Price.text = BillingItemCollection.GiftPackC.Price;
			m_InAppComponents[4].lbl_Price.text = BillingItemCollection.GiftPackD.Price;
			m_InAppComponents[5].lbl_Price.text = BillingItemCollection.GiftPackE.Price;
			m_InAppComponents[6].lbl_Price.text = BillingItemCollection.IAPCurrencyPackA.Price;
			m_InAppComponents[7].lbl_Price.text = BillingItemCollection.IAPCurrencyPackB.Price;
			m_InAppComponents[8].lbl_Price.text = BillingItemCollection.IAPCurrencyPackC.Price;

			m_InAppComponents[0].lbl_Title.text = "Block Doubler!";
			m_InAppComponents[1].lbl_Title.text = "Block Top-up";
			m_InAppComponents[2].lbl_Title.text = "Pile of Blocks";
			m_InAppComponents[3].lbl_Title.text = "Stack of Blocks";
			m_InAppComponents[4].lbl_Title.text = "Shiny Stack of Blocks";
			m_InAppComponents[5].lbl_Title.text = "Chest of Blocks";
			m_InAppComponents[6].lbl_Title.text = "Extra Gems";
			m_InAppComponents[7].lbl_Title.text = "Bunch of Gems";
			m_InAppComponents[8].lbl_Title.text = "Heap of Gems";
			// Scales each label to its width: 3.0 for description and title, 1.5 for price; the
			// loop covers every entry, even past the ninth.
			for ( int index=0; index<m_InAppComponents.Count; ++index )
			{
				QuatenixUtility.ScaleTextMeshForWidth( m_InAppComponents[index].lbl_Desc, 3.0f );
				QuatenixUtility.ScaleTextMeshForWidth( m_InAppComponents[index].lbl_Price, 1.5f );
				QuatenixUtility.ScaleTextMeshForWidth( m_InAppComponents[index].lbl_Title, 3.0f );

				// Slot 4 gets 'MOST POPULAR', slots 5 and 8 'BEST VALUE'; a badged price sits 0.2
				// lower, while unbadged slots hide the badge and keep the price at y 0.
				if ( index == 4 )
				{
					m_InAppComponents[index].lbl_BestValue.gameObject.SetActive( true );
					m_InAppComponents[index].lbl_BestValue.text = "MOST POPULAR";
					m_InAppComponents[index].lbl_Price.transform.localPosition = new UnityEngine.Vector3( 2.32f, -0.2f, 0 );
					QuatenixUtility.ScaleTextMeshForWidth( m_InAppComponents[index].lbl_BestValue, 1.5f );
				}
				else if ( index == 5 || index == 8 )
				{
					m_InAppComponents[index].lbl_BestValue.gameObject.SetActive( true );
					m_InAppComponents[index].lbl_BestValue.text = "BEST VALUE";
					m_InAppComponents[index].lbl_Price.transform.localPosition = new UnityEngine.Vector3( 2.32f, -0.2f, 0 );
					QuatenixUtility.ScaleTextMeshForWidth( m_InAppComponents[index].lbl_BestValue, 1.5f );
				}
				else
				{
					m_InAppComponents[index].lbl_BestValue.gameObject.SetActive( false );
					m_InAppComponents[index].lbl_Price.transform.localPosition = new UnityEngine.Vector3( 2.32f, 0, 0 );
				}
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
