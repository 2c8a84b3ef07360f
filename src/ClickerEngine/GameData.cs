using UnityEngine;
using System;

namespace ClickerEngine
{
	/// <summary>
	/// The running game's state: currencies, the player level and the click counters.
	/// </summary>
	public static class GameData
	{
		// blocks
		public static readonly ObservableValue<ulong> UnitsOfProduct = new ObservableValue<ulong>();
		// gems
		public static readonly ObservableValue<ulong> IAPCurrency = new ObservableValue<ulong>();
		public static readonly ObservableValue<ulong> Money = new ObservableValue<ulong>();

		// generator output below one whole block, carried between frames
		public static float NewlyGeneratedProduct;

		public static ulong ProductAcquiredOnClick = 1;
		public static ulong ProductsSoldPerClick = 1;

		public static ulong TotalClicks;
		public static bool HasBlockDoubler;
		public static MenuState CurrentMenu;
		public static DateTime ApplicationStartTime;

		// taps counted since the last second, and the rate worked out from them
		public static int clicks;
		public static float clickCurrency;
		public static float clicksPerSecond;

		/// <summary>
		/// Adds the amount to the blocks, twice over when the block doubler is owned.
		/// </summary>
		public static void EarnBaseCurrency( ulong amount )
		{
			UnitsOfProduct.Value += HasBlockDoubler ? amount * 2 : amount;
		}

		public static void SpendBaseCurrency( ulong amount )
		{
			UnitsOfProduct.Value -= amount;
		}

		public static class Levels
		{
			private const string CurrentLevelKey = "player_level";
			private const string CurrentExpKey = "player_exp";

			// the stored level; the level shown is one higher
			public static readonly ObservableValue<ulong> CurrentLevel = new ObservableValue<ulong>();
			public static readonly ObservableValue<float> CurrentExp = new ObservableValue<float>();

			public static void Load()
			{
				ulong level;
				if ( !ulong.TryParse( PlayerPrefs.GetString( CurrentLevelKey, "0" ), out level ) )
				{
					level = 0;
				}
				CurrentLevel.Value = level;
				CurrentExp.Value = PlayerPrefs.GetFloat( CurrentExpKey, 0.0f );
			}

			public static void Save()
			{
				PlayerPrefs.SetString( CurrentLevelKey, CurrentLevel.Value.ToString() );
				PlayerPrefs.SetFloat( CurrentExpKey, CurrentExp.Value );
			}
		}
	}
}
