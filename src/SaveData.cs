using UnityEngine;
using System;
using System.Collections.Generic;
using ClickerEngine;

/// <summary>
/// Everything the game keeps between runs, each member read from or written to PlayerPrefs.
/// </summary>
public class SaveData
{
	private const string GeneratorCountKeyPrefix = "generator_count_";  // + generator id
	private const string UpgradeCountKeyPrefix = "upgrade_count_";      // + upgrade id
	private const string BlocksKey = "blocks";
	private const string GemsKey = "gems";
	private const string RatingThresholdKey = "rating_spend_threshold";
	private const string CheckKeySuffix = "_check";                     // beside each secure int

	private const ulong DefaultRatingThreshold = 50000;

	// how many of each generator are owned, by generator id
	public int[] numberOfGenerators = new int[ GameConstants.GeneratorDefinitions.Length ];
	// how many steps of each upgrade are owned: slot 0 the click upgrade, slot g+1 generator g's
	public int[] numberOfUpgrades = new int[ GameConstants.GeneratorDefinitions.Length + 1 ];

	public void LoadNumberOfGenerators()
	{
		for ( int i = 0; i < numberOfGenerators.Length; ++i )
		{
			numberOfGenerators[i] = PlayerPrefs.GetInt( GeneratorCountKeyPrefix + i, 0 );
		}
	}

	public void LoadNumberOfUpgrades()
	{
		for ( int i = 0; i < numberOfUpgrades.Length; ++i )
		{
			numberOfUpgrades[i] = PlayerPrefs.GetInt( UpgradeCountKeyPrefix + i, 0 );
		}
	}

	public void LoadNumberOfCurrency()
	{
		GameData.UnitsOfProduct.Value = GetULong( BlocksKey, 0 );
	}

	public void SaveNumberOfGenerators( List<ProductGenerator> generators )
	{
		Array.Clear( numberOfGenerators, 0, numberOfGenerators.Length );
		for ( int i = 0; i < generators.Count; ++i )
		{
			numberOfGenerators[ generators[i].id ]++;
		}
		for ( int i = 0; i < numberOfGenerators.Length; ++i )
		{
			PlayerPrefs.SetInt( GeneratorCountKeyPrefix + i, numberOfGenerators[i] );
		}
	}

	public void SaveNumberOfUpgrades( List<ProductUpgrade> upgrades )
	{
		Array.Clear( numberOfUpgrades, 0, numberOfUpgrades.Length );
		for ( int i = 0; i < upgrades.Count; ++i )
		{
			numberOfUpgrades[ upgrades[i].id ]++;
		}
		for ( int i = 0; i < numberOfUpgrades.Length; ++i )
		{
			PlayerPrefs.SetInt( UpgradeCountKeyPrefix + i, numberOfUpgrades[i] );
		}
	}

	public void SaveNumberOfCurrency( ulong blocks )
	{
		SetULong( BlocksKey, blocks );
	}

	public static void LoadIAPCurrency()
	{
		GameData.IAPCurrency.Value = GetULong( GemsKey, 0 );
	}

	public static void SaveIAPCurrency()
	{
		SetULong( GemsKey, GameData.IAPCurrency.Value );
	}

	public static ulong GetUserRatingThreshold()
	{
		return GetULong( RatingThresholdKey, DefaultRatingThreshold );
	}

	/// <summary>
	/// Reads an int stored by SetIntSecure. A value that is missing, or whose check value does
	/// not match, reads as 0.
	/// </summary>
	public static int GetIntSecure( string key )
	{
		if ( !PlayerPrefs.HasKey( key ) || !PlayerPrefs.HasKey( key + CheckKeySuffix ) )
		{
			return 0;
		}
		int value = PlayerPrefs.GetInt( key );
		if ( PlayerPrefs.GetInt( key + CheckKeySuffix ) != CheckValue( key, value ) )
		{
			return 0;
		}
		return value;
	}

	/// <summary>
	/// Stores the value as it is under key, and its check value under key + "_check".
	/// </summary>
	public static void SetIntSecure( string key, int value )
	{
		PlayerPrefs.SetInt( key, value );
		PlayerPrefs.SetInt( key + CheckKeySuffix, CheckValue( key, value ) );
	}

	// A checksum of the key's characters and the value, so a value edited by hand (or copied from
	// another key) no longer matches.
	private static int CheckValue( string key, int value )
	{
		unchecked
		{
			int sum = 17;
			for ( int i = 0; i < key.Length; ++i )
			{
				sum = sum * 31 + key[i];
			}
			return sum * 31 + value * 7919 + 104729;
		}
	}

	public static void _DELETE_ALL()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	// ulong values are kept as strings, since PlayerPrefs has no 64-bit number
	private static ulong GetULong( string key, ulong defaultValue )
	{
		ulong value;
		if ( ulong.TryParse( PlayerPrefs.GetString( key, string.Empty ), out value ) )
		{
			return value;
		}
		return defaultValue;
	}

	private static void SetULong( string key, ulong value )
	{
		PlayerPrefs.SetString( key, value.ToString() );
	}

	private static bool GetBool( string key )
	{
		return PlayerPrefs.GetInt( key, 0 ) != 0;
	}

	private static void SetBool( string key, bool value )
	{
		PlayerPrefs.SetInt( key, value ? 1 : 0 );
	}

	public static class AnalyticsData
	{
		private const string TotalClicksKey = "stats_total_clicks";
		private const string BlocksSpentKey = "stats_blocks_spent";
		private const string GemsSpentKey = "stats_gems_spent";
		private const string GemsEarnedKey = "stats_gems_earned";

		public static ulong TotalClicks
		{
			get { return GetULong( TotalClicksKey, 0 ); }
			set { SetULong( TotalClicksKey, value ); }
		}

		public static ulong BlocksSpent
		{
			get { return GetULong( BlocksSpentKey, 0 ); }
			set { SetULong( BlocksSpentKey, value ); }
		}

		public static ulong GemsSpent
		{
			get { return GetULong( GemsSpentKey, 0 ); }
			set { SetULong( GemsSpentKey, value ); }
		}

		public static ulong GemsEarned
		{
			get { return GetULong( GemsEarnedKey, 0 ); }
			set { SetULong( GemsEarnedKey, value ); }
		}
	}

	public static class AnalyticsFlags
	{
		private const string HasBoughtIAPKey = "flags_bought_iap";
		private const string HasBoughtSecondIAPKey = "flags_bought_second_iap";

		public static bool HasBoughtIAP
		{
			get { return GetBool( HasBoughtIAPKey ); }
			set { SetBool( HasBoughtIAPKey, value ); }
		}

		public static bool HasBoughtSecondIAP
		{
			get { return GetBool( HasBoughtSecondIAPKey ); }
			set { SetBool( HasBoughtSecondIAPKey, value ); }
		}
	}

	public static class IAPS
	{
		private const string HasCoinDoublerKey = "iap_block_doubler";

		public static bool HasCoinDoubler
		{
			get { return GetBool( HasCoinDoublerKey ); }
			set { SetBool( HasCoinDoublerKey, value ); }
		}
	}

	public static class UserStats
	{
		private const string TimesOpenedAppKey = "user_times_opened";
		private const string OfflineProductionLevelKey = "user_offline_level";
		private const string OfflineProductionPercentKey = "user_offline_percent";
		private const string TimeClosedAppKey = "user_time_closed";

		public static int TimesOpenedApp
		{
			get { return PlayerPrefs.GetInt( TimesOpenedAppKey, 0 ); }
			set { PlayerPrefs.SetInt( TimesOpenedAppKey, value ); }
		}

		public static int OfflineProductionLevel
		{
			get { return PlayerPrefs.GetInt( OfflineProductionLevelKey, 0 ); }
			set { PlayerPrefs.SetInt( OfflineProductionLevelKey, value ); }
		}

		public static int OfflineProductionPercent
		{
			get { return PlayerPrefs.GetInt( OfflineProductionPercentKey, 0 ); }
			set { PlayerPrefs.SetInt( OfflineProductionPercentKey, value ); }
		}

		// kept as DateTime ticks in a string; DateTime.Now when never stored
		public static DateTime TimeClosedApp
		{
			get
			{
				long ticks;
				if ( long.TryParse( PlayerPrefs.GetString( TimeClosedAppKey, string.Empty ), out ticks ) && ticks >= DateTime.MinValue.Ticks && ticks <= DateTime.MaxValue.Ticks )
				{
					return new DateTime( ticks );
				}
				return DateTime.Now;
			}
			set { PlayerPrefs.SetString( TimeClosedAppKey, value.Ticks.ToString() ); }
		}
	}
}
