/*
 * Keeps the player's owned generators and upgrades as lists holding one object per owned item,
 * rebuilt from saved counts by Initialize, which has to run before Update or any save call because
 * saveData is only created there. Update ticks every generator each frame and periodically
 * autosaves. Purchases work out a cost, spend the matching currency and save at once. On a
 * shortfall they offer an in-app purchase and park the item in a pending field that OnIAPBought
 * retries once billing reports success. Upgrade id 0 is the click upgrade, and upgrade id n
 * belongs to generator definition n-1. Offline earnings are granted at startup from the time since
 * the last SaveAll.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using QuatenixLibs;

namespace ClickerEngine
{
	/// <summary>
	/// The ClickGameManager class is a singleton class which handles saving and managing data.
	/// </summary>
	public class ClickGameManager
	{
		private static ClickGameManager _Instance;
		public static ClickGameManager Instance{
			// Created lazily on first access, so the field initializers below, including the
			// autosave timer, run at that moment.
			get{ return (_Instance != null) ? _Instance : (_Instance = new ClickGameManager()); }
		}
		
		// tracks how much we have saved
		public SaveData saveData;

		/// <summary>
		/// Set to true after any successful purchase or spend; nothing in this class clears it.
		/// </summary>
		public bool somethingChanged;

		// all of the generators etc.
		private List<ProductGenerator> m_ProductGenerators = new List<ProductGenerator>();
		/// <summary>
		/// Holds one entry per purchased upgrade level, so counting entries with a given id gives
		/// that upgrade's level.
		/// </summary>
		private List<ProductUpgrade> m_ProductUpgrades = new List<ProductUpgrade>();
		
		// timers etc.
		private float timeOfLastAutosave = Time.time;

		/// <summary>
		/// Guards Initialize so the lists are rebuilt and the billing handler is subscribed only
		/// once.
		/// </summary>
		private bool m_HasInitialized;

		/// <summary>
		/// Item the player agreed to buy through an in-app purchase, held until OnIAPBought retries
		/// it; at most one of each kind is remembered.
		/// </summary>
		private ProductGenerator m_WaitingToBuyGenerator;
		private ProductUpgrade m_WaitingToBuyProductUpgrade;

		public void Initialize()
		{
			// Every step sits behind this flag, so repeated calls do nothing.
			if ( !m_HasInitialized )
			{
				// Keeps the device screen from dimming while the game runs.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;

				GameConstants.RatingSpendThreshold = SaveData.GetUserRatingThreshold();

				saveData = new SaveData();

				// load in data
				saveData.LoadNumberOfGenerators();
				saveData.LoadNumberOfUpgrades();
				saveData.LoadNumberOfCurrency();

				SaveData.LoadIAPCurrency();

				// The lists are cleared before rebuilding so they match the saved counts exactly.
				m_ProductGenerators.Clear();
				m_ProductUpgrades.Clear();
				// from the number of guys we have, spawn them all in
				for ( int i = 0; i < saveData.numberOfGenerators.Length; ++i )
				{
					// spawn a number of these guys so that it matches the numberOfGenerators array
					for ( int j = 0; j < saveData.numberOfGenerators[i]; ++j )
					{
						// If numberOfGenerators[2] is 3, this runs three times with index 2,
						// giving three separate generator objects with id 2.
						ProductGenerator pg = ProductGenerator.CreateGeneratorFromIndex( i );
						if ( pg != null )
						{
							m_ProductGenerators.Add( pg );
						}
						else
						{
							Debug.LogError( "Product generator for level " + i + " was null!" );
						}
					}
				}

				for ( int i = 0; i < saveData.numberOfUpgrades.Length; ++i )
				{
					// spawn a number of these guys so they are the same
					for ( int j = 0; j < saveData.numberOfUpgrades[i]; ++j )
					{
						// The object is added even if the factory returns null; only the generator
						// loop filters nulls.
						m_ProductUpgrades.Add( ProductUpgrade.CreateUpgradeFromIndex( i ) );
					}
				}

				// analytics count this as a new open
				SaveData.UserStats.TimesOpenedApp++;

				GameData.TotalClicks = SaveData.AnalyticsData.TotalClicks;
				GameData.ApplicationStartTime = DateTime.Now;
				
				// The subscription happens once because of the init guard; a completed purchase is
				// then routed to OnIAPBought.
				BillingManager.Find().OnPurchaseSuccess += OnIAPBought;

				// hack to fix the coin doubler IAP being removed!....sorry guys!
				GameData.HasBlockDoubler = SaveData.IAPS.HasCoinDoubler;

				// if the user has enabled it...then
				AwardOfflineBlocks();

				// AwardOfflineBlocks runs before this line, after the generator list is rebuilt,
				// because GetProductPerSeconds reads that list.
				m_HasInitialized = true;

				GameData.Levels.Load();
				ClickGameMainBehaviour.Instance.UpdateLevel();

				// set the reminder notification...well...defaults
				PNotificationManager.Instance.SetPendingNotification(new PLocalNotification { Title = "Mine Clicker", Message = "Come back to increase your collection!", FireDate = DateTime.Now + TimeSpan.FromHours(24), ID = 1 });
				// Two reminders, one at 24 hours and one at 48 hours, told apart by ID.
				PNotificationManager.Instance.SetPendingNotification(new PLocalNotification { Title = "Mine Clicker", Message = "Come back to increase your collection!", FireDate = DateTime.Now + TimeSpan.FromHours(48), ID = 2 });
			}
		}

		public void OnApplicationQuit()
		{
			// The 12-hour delay matches the cap AwardOfflineBlocks puts on offline time.
			if ( SaveData.UserStats.OfflineProductionPercent > 0 )
			{
				PNotificationManager.Instance.SetPendingNotification(new PLocalNotification { Title = "Mine Clicker", Message = "Your offline production has ended. Open now to resume!", FireDate = DateTime.Now + TimeSpan.FromHours(12), ID = 2 });
			}
		}

		/// <summary>
		/// Intended to be called once per frame by the owning behaviour.
		/// </summary>
		public void Update()
		{
			// update all generators
			for ( int i = 0; i < m_ProductGenerators.Count; ++i )
			{
				m_ProductGenerators[i].Update( saveData );
			}

			CheckForAutosave();
		}

		/// <summary>
		/// Grants blocks for the time the app was closed, measured from the TimeClosedApp stamp
		/// written by SaveAll.
		/// </summary>
		public void AwardOfflineBlocks()
		{
			// applied most recently selected level of offline productivity
			if ( SaveData.UserStats.OfflineProductionPercent > 0 && SaveData.UserStats.TimeClosedApp < DateTime.Now )
			{
				// The check above skips a closing time that is not in the past.
				TimeSpan span = DateTime.Now - SaveData.UserStats.TimeClosedApp;
				long timeClosedInSeconds = (long) span.TotalSeconds;

				// if its been very long, then I cap it out at 12 hours
				if ( span > TimeSpan.FromHours( 12 ) )
				{
					// For example, 20 hours closed becomes 43200 seconds; at 10 blocks per second
					// and 25 percent offline production, that gives 432000 and then 108000 blocks.
					timeClosedInSeconds = (long) TimeSpan.FromHours( 12 ).TotalSeconds;
				}

				// how much product/blocks I make per second
				float productPerSeconds = GetProductPerSeconds();
				// how much product I made in the entire time the app was closed
				long totalEarnedOffline = (long)(timeClosedInSeconds * productPerSeconds);
				// Multiplying before dividing by 100 keeps the whole-number percentage from
				// truncating to zero.
				long percentageOfBlocksOffline = totalEarnedOffline * SaveData.UserStats.OfflineProductionPercent / 100;

				// Short absences of five minutes or less still earn blocks; only the welcome
				// message is skipped.
				if ( span > TimeSpan.FromMinutes(5))
				{
					QuatenixMsgBox.Show( "Offline Production", "Welcome Back! You earned "+percentageOfBlocksOffline.ToString("N0")+" blocks while offline." );
				}
				
				GameData.EarnBaseCurrency( (ulong) percentageOfBlocksOffline );
			}
		}

		private void CheckForAutosave()
		{
			// Time.time is seconds since the game started, so this fires at most once per
			// TimeBetweenAutosaves interval. Upgrades are not written here because each upgrade
			// purchase saves them immediately.
			if ( Time.time - timeOfLastAutosave > GameConstants.TimeBetweenAutosaves )
			{
				timeOfLastAutosave = Time.time;
				saveData.SaveNumberOfCurrency( GameData.UnitsOfProduct.Value );
				saveData.SaveNumberOfGenerators( m_ProductGenerators );
				SaveData.SaveIAPCurrency();
			}
		}

		/// <summary>
		/// Adds each generator's base rate times the multiplier for its upgrade level, which is
		/// read from upgrade id gen.id + 1 because id 0 is the click upgrade.
		/// </summary>
		public float GetProductPerSeconds()
		{
			float productPerSeconds = 0;
			for ( int i = 0; i < m_ProductGenerators.Count; ++i )
			{
				ProductGenerator gen = m_ProductGenerators[i];
				int numUpgrades = ClickGameManager.Instance.GetNumUpgradesOfIndex( gen.id + 1 );
				productPerSeconds += gen.ProductPerSecond * GameConstants.Upgrades.UpgradeDefinitions[gen.id].GetMultiplicationForLevel( numUpgrades );
			}
			return productPerSeconds;
		}

		/// <summary>
		/// Also stamps the closing time that the next launch's offline award measures from, then
		/// calls PlayerPrefs.Save to write pending preferences to disk.
		/// </summary>
		public void SaveAll()
		{
			GameData.Levels.Save();
			saveData.SaveNumberOfCurrency( GameData.UnitsOfProduct.Value );
			saveData.SaveNumberOfGenerators( m_ProductGenerators );
			SaveData.AnalyticsData.TotalClicks = GameData.TotalClicks;
			SaveData.UserStats.TimeClosedApp = System.DateTime.Now;

			PlayerPrefs.Save();
		}

		/// <summary>
		/// Empties only the in-memory lists and then the stored data; m_HasInitialized stays true.
		/// </summary>
		public void DeleteAllData()
		{
			m_ProductGenerators.Clear();
			m_ProductUpgrades.Clear();

			SaveData._DELETE_ALL();
		}
		
		public bool OnProductIsCurrencyClicked()
		{
			// Goes straight to Money rather than through EarnBaseCurrency.
			GameData.Money.Value += GameData.ProductAcquiredOnClick;
			return true;
		}
		public bool OnProductClicked()
		{
			// Click value times the click-upgrade multiplier for the number of upgrades owned with
			// id 0.
			float moneyEarned = ( GameData.ProductAcquiredOnClick * GameConstants.Upgrades.ClickUpgradeDefinition.GetMultiplicationForLevel( ClickGameManager.Instance.GetNumUpgradesOfIndex( 0 ) ) );
			
			// The ulong cast drops the fraction for the currency, but the click total and
			// experience below receive the full float.
			GameData.EarnBaseCurrency( (ulong) moneyEarned );
			
			GameData.clickCurrency += moneyEarned;
			GameData.clicks++;
			GameData.TotalClicks++;
			
			ApplyExperience( moneyEarned );

			// The diamond chance falls as diamonds are held: with 0 diamonds it is 5 / 1 = 5
			// percent, and with 8 it is 5 / 5 = 1 percent, compared against a roll from 0 to 100.
			float chanceToGetIAP = 5f / (0.50f * (2+GameData.IAPCurrency.Value));

			if ( chanceToGetIAP > UnityEngine.Random.Range(0f,100f) )
			{
				ClickGameMainBehaviour.Instance.GiveDiamondWithAnimation();
			}
			else
			{
				AudioManager.PlayGiftClick();
			}

			return true;
		}

		/// <summary>
		/// Adds experience and levels up as many times as it covers, granting a diamond per level.
		/// For example, with 90 held plus 30 gained against a need of 100, the level rises by one
		/// and 20 carries over, then is checked against the next level's need.
		/// </summary>
		public void ApplyExperience( float exp )
		{
			GameData.Levels.CurrentExp.Value += exp;

			ulong newExpNeeded = ClickerUtility.ExpForLevel( GameData.Levels.CurrentLevel.Value );
			while ( GameData.Levels.CurrentExp.Value >= newExpNeeded )
			{
				GameData.Levels.CurrentExp.Value -= newExpNeeded;
				GameData.Levels.CurrentLevel.Value++;
				GameData.Levels.Save();

				ClickGameMainBehaviour.Instance.BounceLevel();
				ClickGameMainBehaviour.Instance.GiveDiamondWithAnimation();

				// recalc to see if we should do it again
				newExpNeeded = ClickerUtility.ExpForLevel( GameData.Levels.CurrentLevel.Value );
			}

			ClickGameMainBehaviour.Instance.UpdateLevel();
		}

		public bool OnProductSoldClicked()
		{	
			// Returns false with nothing spent when no product is held.
			if ( GameData.UnitsOfProduct.Value > 0 )
			{
				GameData.SpendBaseCurrency( GameData.ProductsSoldPerClick );

				return true;
			}
			return false;
		}
		
		// check if we have enough to buy 1 product of type
		public bool CanAfford( ItemCost c )
		{	
			// Any currency other than BaseCurrency is checked against the diamond balance.
			if ( c.Currency == eCurrency.BaseCurrency )			
			{
				return GameData.UnitsOfProduct.Value >= c.Cost;
			}
			else
			{
				return GameData.IAPCurrency.Value >= c.Cost;
			}
		}
		
		/// <summary>
		/// Adds the generator without charging or saving.
		/// </summary>
		public void AddGeneratorOfType<T>() where T : ProductGenerator, new()
		{
			// add the item
			m_ProductGenerators.Add( new T() );
		}

		/// <summary>
		/// Uses a runtime type test, so instances of subclasses of T are counted as well.
		/// </summary>
		public int GetNumGeneratorsOfType<T>()
		{
			 int count = 0;
			foreach ( ProductGenerator guy in m_ProductGenerators )
			{
				if ( guy is T ) { count++; }
			}
			return count;
		}

		public int GetNumUpgradesOfType<T>()
		{
			int count = 0;
			foreach ( ProductUpgrade guy in m_ProductUpgrades )
			{
				if ( guy is T ) { count++; }
			}
			return count;
		}
		
		public int GetNumGeneratorsOfIndex( int index )
		{
			int count = 0;
			for ( int i = 0; i < m_ProductGenerators.Count; ++i )
			{
				if ( m_ProductGenerators[i].id == index )
				{
					count++;
				}
			}
			return count;
		}

		public int GetNumUpgradesOfIndex( int index )
		{
			int count = 0;
			for ( int i = 0; i < m_ProductUpgrades.Count; ++i )
			{
				if ( m_ProductUpgrades[i].id == index )
				{
					count++;
				}
			}
			return count;
		}

		public float GetProductGeneratorMultiplier( int index )
		{
			return GetProductGeneratorMultiplier( index, 0 );
		}
		
		/// <summary>
		/// A nonzero offset gives the multiplier the generator would have after that many more
		/// upgrade levels, for example offset 1 for the next purchase.
		/// </summary>
		public float GetProductGeneratorMultiplier( int index, int offset )
		{
			int numUpgrades = ClickGameManager.Instance.GetNumUpgradesOfIndex( index + 1 );
			return GameConstants.Upgrades.UpgradeDefinitions[ index ].GetMultiplicationForLevel( numUpgrades + offset );
		}

		public bool OnBuyGenerator<T>() where T : ProductGenerator, new()
		{
			return OnBuyGenerator( new T(), true );
		}

		/// <summary>
		/// The price grows with how many generators of the same id are owned; the new count and
		/// balance are saved at once.
		/// </summary>
		public bool OnBuyGenerator( ProductGenerator gen, bool showIAP )
		{
			AudioManager.PlayButtonPress();

			ulong cost = CalcGeneratorCost( gen.Cost, GetNumGeneratorsOfIndex( gen.id ) );
			
			if ( GameData.UnitsOfProduct.Value >= cost  )
			{
				// track blocks spent
				SaveData.AnalyticsData.BlocksSpent += cost;
				somethingChanged = true;
				GameData.UnitsOfProduct.Value -= cost;

				m_ProductGenerators.Add( gen );
				saveData.SaveNumberOfGenerators( m_ProductGenerators );
				saveData.SaveNumberOfCurrency( GameData.UnitsOfProduct.Value );

				QuatenixAnalytics.BoughtItem( gen.GetType().ToString(), gen.Cost );

				// A large single spend at or above the threshold triggers a rating prompt.
				if ( cost >= GameConstants.RatingSpendThreshold )
				{
					RatingsManager.AskUserToRateApp();
				}
				return true;
			}
			else
			{
				// Returns false at once while the dialog is open; choosing yes remembers the
				// generator and tries to buy a pack covering the shortfall.
				QuatenixMsgBox.Show( "Not Enough Blocks", "Would you like to buy more?", QuatenixMsgBoxType.YES_NO, delegate(QuatenixMsgBoxResponse response) {

					if ( response == QuatenixMsgBoxResponse.YES )
					{
						m_WaitingToBuyGenerator = gen;

						BuyIAPForItemCost( new ItemCost { Currency = eCurrency.BaseCurrency, Cost = cost } );
					}

				});
			}
			return false;
		}

		public bool OnBuyUpgrade<T>() where T : ProductUpgrade, new()
		{
			return OnBuyUpgrade<T>( true );
		}

		public bool OnBuyUpgrade<T>( bool showIAP ) where T : ProductUpgrade, new()
		{
			return OnBuyUpgrade( new T(), showIAP );
		}

		/// <summary>
		/// Gives up silently when every price level is already owned; otherwise spends whichever
		/// currency the next price uses.
		/// </summary>
		public bool OnBuyUpgrade( ProductUpgrade up, bool showIAP )
		{
			AudioManager.PlayButtonPress();

			if ( CheckIfCanBuy( up.id, GetNumUpgradesOfIndex( up.id ) ) )
			{
				ItemCost cost = CalcUpgradeCost( up.id, GetNumUpgradesOfIndex( up.id ) );

				// spend the various currency if we need to
				if ( SpendCurrencyIfPossible( cost ) )
				{
					somethingChanged = true;
					m_ProductUpgrades.Add( up );
					saveData.SaveNumberOfUpgrades( m_ProductUpgrades );

					QuatenixAnalytics.BoughtItem( up.GetType().ToString(), up.Cost);
					return true;
				}
				else if ( showIAP )
				{
					// The prompt appears only when showIAP is true, so OnIAPBought's retry with
					// false cannot open a second prompt after a purchase.
					QuatenixMsgBox.Show( "Not Enough "+ FormattedCurrencyType(cost), "Would you like to buy more?", QuatenixMsgBoxType.YES_NO, delegate(QuatenixMsgBoxResponse response) {
						
						if ( response == QuatenixMsgBoxResponse.YES )
						{
							m_WaitingToBuyProductUpgrade = up;

							BuyIAPForItemCost( cost );
						}
						
					});
				}
			}
			return false;
		}

		/// <summary>
		/// Picks a pack by the shortfall, the cost minus the amount held. The checks run from E
		/// down to A and each match overwrites the choice, so A wins whenever its reward covers the
		/// gap. If no pack covers it, the store menu opens instead.
		/// </summary>
		public void BuyIAPForItemCost( ItemCost cost )
		{
			BillingItem bi = null;
			if ( cost.Currency == eCurrency.BaseCurrency )
			{
				if ( GameConstants.IAPGiftPackEReward >= cost.Cost-GameData.UnitsOfProduct.Value )
				{
					bi = BillingItemCollection.GiftPackE;
				}
				if ( GameConstants.IAPGiftPackDReward >= cost.Cost-GameData.UnitsOfProduct.Value )
				{
					bi = BillingItemCollection.GiftPackD;
				}
				if ( GameConstants.IAPGiftPackCReward >= cost.Cost-GameData.UnitsOfProduct.Value )
				{
					bi = BillingItemCollection.GiftPackC;
				}
				if ( GameConstants.IAPGiftPackBReward >= cost.Cost-GameData.UnitsOfProduct.Value )
				{
					bi = BillingItemCollection.GiftPackB;
				}
				if ( GameConstants.IAPGiftPackAReward >= cost.Cost-GameData.UnitsOfProduct.Value )
				{
					bi = BillingItemCollection.GiftPackA;
				}
			}
			else
			{
				if ( GameConstants.IAPDiamondPackCReward >= cost.Cost-GameData.IAPCurrency.Value )
				{
					bi = BillingItemCollection.IAPCurrencyPackC;
				}
				if ( GameConstants.IAPDiamondPackBReward >= cost.Cost-GameData.IAPCurrency.Value )
				{
					bi = BillingItemCollection.IAPCurrencyPackB;
				}
				if ( GameConstants.IAPDiamondPackAReward >= cost.Cost-GameData.IAPCurrency.Value )
				{
					bi = BillingItemCollection.IAPCurrencyPackA;
				}
			}

			if ( bi != null )
			{
				BillingManager.Find().Purchase( bi );
			}
			else
			{
				MenuManager.Instance.PushIAPMenu();
			}
		}

		/// <summary>
		/// Each pending item is retried with the updated balance and then cleared whether or not
		/// the retry succeeds.
		/// </summary>
		private void OnIAPBought( object sender, BillingSuccessEventArgs e )
		{
			if ( m_WaitingToBuyProductUpgrade != null )
			{
				QuatenixAnalytics.BoughtIAPForItem( m_WaitingToBuyProductUpgrade.GetType().ToString(), e.Item.Name);
				OnBuyUpgrade( m_WaitingToBuyProductUpgrade, false );
				m_WaitingToBuyProductUpgrade = null;
			}
			if ( m_WaitingToBuyGenerator != null )
			{
				QuatenixAnalytics.BoughtIAPForItem( m_WaitingToBuyGenerator, e.Item.Name );
				OnBuyGenerator( m_WaitingToBuyGenerator, false );
				m_WaitingToBuyGenerator = null;
			}
		}

		public string FormattedCurrencyType( ItemCost cost )
		{
			switch ( cost.Currency )
			{
			case eCurrency.BaseCurrency:
				return "Blocks";
				
			case eCurrency.IAPCurrency:
				return "Diamonds";
			}
			// Returned for any currency the switch does not name.
			return string.Empty;
		}
		
		/// <summary>
		/// Charges the balance for the item's currency and saves it, returning false with nothing
		/// changed when funds are short.
		/// </summary>
		public bool SpendCurrencyIfPossible( ItemCost itemCost )
		{
			if ( itemCost.Currency == eCurrency.BaseCurrency )
			{
				if ( GameData.UnitsOfProduct.Value >= itemCost.Cost )
				{
					SaveData.AnalyticsData.BlocksSpent += itemCost.Cost;
					somethingChanged = true;
					GameData.SpendBaseCurrency( itemCost.Cost );
					saveData.SaveNumberOfCurrency( GameData.UnitsOfProduct.Value );

					if ( itemCost.Cost >= GameConstants.RatingSpendThreshold )
					{
						RatingsManager.AskUserToRateApp();
					}

					return true;
				}
			}
			else if ( itemCost.Currency == eCurrency.IAPCurrency )
			{
				if ( GameData.IAPCurrency.Value >= itemCost.Cost )
				{
					SaveData.AnalyticsData.GemsSpent += itemCost.Cost;
					somethingChanged = true;
					GameData.IAPCurrency.Value -= itemCost.Cost;
					SaveData.SaveIAPCurrency();
					return true;
				}
			}
			return false;
		}

		public ulong GetGeneratorCost( int index )
		{
			return CalcGeneratorCost( GameConstants.GeneratorDefinitions[ index ].Price, GetNumGeneratorsOfIndex( index ) );
		}
		
		public ulong GetGeneratorCost<T>() where T : ProductGenerator, new()
		{
			ProductGenerator tstInstance = new T();
			return CalcGeneratorCost( tstInstance.Cost, GetNumGeneratorsOfType<T>() );
		}
		
		// For a generator, calc the cost of a specific type
		public ulong CalcGeneratorCost( long baseCost, int numberOwned )
		{   
			// The base cost is multiplied by BuyCostMultiplier once per owned copy; with a
			// multiplier of 2, base 100 and 3 owned give 800. The cast truncates any fraction.
			return (ulong) ( baseCost * Mathf.Pow( GameConstants.BuyCostMultiplier, numberOwned ) );
		}

		/// <summary>
		/// True while fewer levels are owned than the price table holds; id 3 with 4 owned and 4
		/// prices in definition 2 gives false.
		/// </summary>
		public bool CheckIfCanBuy( int index, int amountOwned )
		{
			if ( index == 0 )  // click upgrade
			{
				return amountOwned < GameConstants.Upgrades.ClickUpgradeDefinition.Prices.Length;
			}
			else
			{
				return amountOwned < GameConstants.Upgrades.UpgradeDefinitions[ index-1 ].Prices.Length;
			}
		}

		// do we have something that we should be buying!?
		public int GetTotalAffordableShopItems()
		{
			int total = 0;

			for ( int i = 0; i < GameConstants.GeneratorDefinitions.Length; ++i )
			{
				// Counts generator types that are available and affordable, not how many copies
				// could be bought.
				if ( GameConstants.GeneratorDefinitions[i].Available && GameData.UnitsOfProduct.Value >= GetGeneratorCost( i ) )
				{
					total++;
				}
			}
			return total;
		}

		public ItemCost GetUpgradeCost( int index )
		{
			return CalcUpgradeCost( index,  GetNumUpgradesOfIndex( index ) );
		}

		/// <summary>
		/// Converts a generator definition index into its upgrade id by adding 1.
		/// </summary>
		public int GetNumberOfGeneratorUpgrades( int genUpgradeIndex )
		{
			// as long as this is not CLICK
			return GetNumUpgradesOfIndex( genUpgradeIndex+1 );
		}

		public bool CanBuyGeneratorUpgrade( int index )
		{
			// if this Upgrade is not available do not return!
			if ( !GameConstants.Upgrades.UpgradeDefinitions[ index ].Available )
			{
				return false;
			}

			// we need to see if the upgrade he has already purchased is equal to or greater than all upgrades available...so everythign but 0
			int numUpgrades = GetNumberOfGeneratorUpgrades( index );

			// return true if we have and can still buy more upgrades...otherwise we own all of them
			return ( numUpgrades < GameConstants.Upgrades.UpgradeDefinitions[ index ].Prices.Length );
		}

		/// <summary>
		/// Prices[numUpgrades] is the next level's price, which exists only while
		/// CanBuyGeneratorUpgrade is true for this index.
		/// </summary>
		public ItemCost GetGeneratorUpgradeCost( int index )
		{
			int numUpgrades = GetNumberOfGeneratorUpgrades( index );
			return GameConstants.Upgrades.UpgradeDefinitions[ index ].Prices[ numUpgrades ];
		}

		public ItemCost CalcUpgradeCost( int index, int amountOwned )
		{
			// The next price is chosen from the current owned count read from the list.
			if ( index == 0 )
			{
				return GameConstants.Upgrades.ClickUpgradeDefinition.Prices[GetNumUpgradesOfIndex( index )];
			}

			return GameConstants.Upgrades.UpgradeDefinitions[ index-1 ].Prices[GetNumUpgradesOfIndex( index )];
		}

		public int GetTotalAffordableUpgrades()
		{
			int total = 0;
			
			if ( IsOfflineProductionUpgradeAvailable() )
			{
				total++;
			}

			if ( IsClickUpgradeAvailable() )
			{
				total++;
			}

			for ( int i = 0; i < GameConstants.Upgrades.UpgradeDefinitions.Length; ++i )
			{
				// The && short-circuit looks up the price only when a next level exists.
				if ( CanBuyGeneratorUpgrade( i ) && CanAfford( GetGeneratorUpgradeCost( i ) ) )
				{
					total++;
				}
			}
			return total;
		}

		/// <summary>
		/// Requires both a remaining level and enough of its currency.
		/// </summary>
		public bool IsClickUpgradeAvailable()
		{
			// the 0 index is the click upgrade..cause you don't own a Product that creates a click upgrade!?
			int numUpgrades = ClickGameManager.Instance.GetNumUpgradesOfIndex( 0 );
			bool available = CheckIfCanBuy( 0, numUpgrades );

			// anything past the last price denots the upgrade is no longer available
			return available && CanAfford( GameConstants.Upgrades.ClickUpgradeDefinition.Prices[numUpgrades] );
		}

		public bool IsOfflineProductionUpgradeAvailable()
		{
			int level = SaveData.UserStats.OfflineProductionLevel;

			// Stops one short of the percentage table's end; with 4 percentages, levels 0 to 2 can
			// still be upgraded, each priced at Prices[level].
			if ( level < GameConstants.OfflineProductionPercentages.Length-1 )
			{
				return  CanAfford( GameConstants.Upgrades.OfflineProductionUpgradeDefinition.Prices[ level ] );
			}
			return false;
		}
	}
}
