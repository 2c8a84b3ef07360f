/*
 * Holds the game's fixed balance figures: price growth, the autosave interval, store pack rewards,
 * offline production percentages, the fifteen generators and their upgrades. GeneratorDefinitions
 * and Upgrades.UpgradeDefinitions are parallel arrays, so index g in one matches index g in the
 * other. Each generator upgrade is built by GeneratorUpgrade from a base price, and its prices are
 * made by Blocks or Gems, which tag each cost with a currency. RatingSpendThreshold is the only
 * value not fixed here; it stays 0 until something assigns it.
 */
namespace ClickerEngine
{
	/// <summary>
	/// The game's fixed figures: generators, upgrades, offline production and store pack rewards.
	/// </summary>
	public static class GameConstants
	{
		// each generator owned raises the price of the next of its kind by this factor
		public const float BuyCostMultiplier = 1.15f;

		// seconds
		public const float TimeBetweenAutosaves = 30.0f;

		// a spend of at least this many blocks asks for a rating; set at start from the save
		public static ulong RatingSpendThreshold;

		// blocks
		public const ulong IAPGiftPackAReward = 10000;
		/// <summary>
		/// Each gift pack gives five times the previous one, except A to B, which is 10000 to
		/// 50000.
		/// </summary>
		public const ulong IAPGiftPackBReward = 50000;
		public const ulong IAPGiftPackCReward = 250000;
		public const ulong IAPGiftPackDReward = 1000000;
		public const ulong IAPGiftPackEReward = 5000000;

		// gems
		public const ulong IAPDiamondPackAReward = 25;
		/// <summary>
		/// The gem packs give 25, 100 and 300.
		/// </summary>
		public const ulong IAPDiamondPackBReward = 100;
		public const ulong IAPDiamondPackCReward = 300;

		// offline production level n earns this percent of production while away
		public static readonly int[] OfflineProductionPercentages = new int[] { 0, 5, 10, 15, 20, 25 };

		/// <summary>
		/// Price climbs about fivefold per tier, and output climbs roughly as fast. The Dirt Shovel
		/// repays its 25 in 125 s at 0.2 per second. The Moon Digger needs 320000000000 / 400000000
		/// = 800 s.
		/// </summary>
		public static readonly GeneratorDefinition[] GeneratorDefinitions = new GeneratorDefinition[]
		{
			new GeneratorDefinition { Name = "Dirt Shovel", ArtIconName = "gen-shovel", Price = 25, ProductionPerSecond = 0.2f },
			new GeneratorDefinition { Name = "Stone Pick", ArtIconName = "gen-pick", Price = 120, ProductionPerSecond = 1f },
			new GeneratorDefinition { Name = "Burrowing Mole", ArtIconName = "gen-mole", Price = 600, ProductionPerSecond = 5f },
			new GeneratorDefinition { Name = "Mine Cart", ArtIconName = "gen-cart", Price = 3000, ProductionPerSecond = 20f },
			new GeneratorDefinition { Name = "Hand Drill", ArtIconName = "gen-drill", Price = 15000, ProductionPerSecond = 90f },
			new GeneratorDefinition { Name = "Dynamite Crate", ArtIconName = "gen-dynamite", Price = 80000, ProductionPerSecond = 400f },
			new GeneratorDefinition { Name = "Open Quarry", ArtIconName = "gen-quarry", Price = 400000, ProductionPerSecond = 1800f },
			new GeneratorDefinition { Name = "Tunnel Borer", ArtIconName = "gen-borer", Price = 2000000, ProductionPerSecond = 8000f },
			new GeneratorDefinition { Name = "Lava Pump", ArtIconName = "gen-lavapump", Price = 10000000, ProductionPerSecond = 36000f },
			new GeneratorDefinition { Name = "Ore Refinery", ArtIconName = "gen-refinery", Price = 60000000, ProductionPerSecond = 160000f },
			new GeneratorDefinition { Name = "Steam Excavator", ArtIconName = "gen-excavator", Price = 350000000, ProductionPerSecond = 750000f },
			new GeneratorDefinition { Name = "Deep Core Rig", ArtIconName = "gen-corerig", Price = 2000000000, ProductionPerSecond = 3500000f },
			new GeneratorDefinition { Name = "Crystal Forge", ArtIconName = "gen-forge", Price = 12000000000, ProductionPerSecond = 16000000f },
			new GeneratorDefinition { Name = "Sky Mine", ArtIconName = "gen-skymine", Price = 80000000000, ProductionPerSecond = 80000000f },
			new GeneratorDefinition { Name = "Moon Digger", ArtIconName = "gen-moondigger", Price = 320000000000, ProductionPerSecond = 400000000f },
		};

		public static class Upgrades
		{
			// the click upgrade and the upgrades of generators 0 to 11
			public const int NumGeneratorUpgradesAvailable = 13;

			/// <summary>
			/// Its eight prices rise tenfold, from 100 to 1000000000, and pair by index with the
			/// eight multipliers. The third step costs 10000 and gives ×5.
			/// </summary>
			public static readonly UpgradeDefinition ClickUpgradeDefinition = new UpgradeDefinition
			{
				Name = "Sharper Pickaxe", ArtIconName = "i-icon-clickupgrade", Available = true,
				Prices = new ItemCost[] { Blocks( 100 ), Blocks( 1000 ), Blocks( 10000 ), Blocks( 100000 ), Blocks( 1000000 ), Blocks( 10000000 ), Blocks( 100000000 ), Blocks( 1000000000 ) },
				UpgradeMultiplications = new float[] { 2, 3, 5, 10, 20, 50, 100, 250 }
			};

			// one price per step up to the last of OfflineProductionPercentages
			public static readonly UpgradeDefinition OfflineProductionUpgradeDefinition = new UpgradeDefinition
			{
				Name = "12H Offline Production", ArtIconName = "i-icon-offlineprod", Available = true,
				Prices = new ItemCost[] { Gems( 10 ), Gems( 20 ), Gems( 35 ), Gems( 50 ), Gems( 75 ) }
			};

			// UpgradeDefinitions[g] belongs to GeneratorDefinitions[g]
			public static readonly UpgradeDefinition[] UpgradeDefinitions = new UpgradeDefinition[]
			{
				GeneratorUpgrade( "Steel Shovel Blade", "up-shovel", 25, true ),
				GeneratorUpgrade( "Iron Pick Head", "up-pick", 120, true ),
				GeneratorUpgrade( "Mole Claws", "up-mole", 600, true ),
				GeneratorUpgrade( "Greased Rails", "up-cart", 3000, true ),
				GeneratorUpgrade( "Diamond Drill Bit", "up-drill", 15000, true ),
				GeneratorUpgrade( "Longer Fuses", "up-dynamite", 80000, true ),
				GeneratorUpgrade( "Quarry Cranes", "up-quarry", 400000, true ),
				GeneratorUpgrade( "Borer Teeth", "up-borer", 2000000, true ),
				GeneratorUpgrade( "Heat Shielding", "up-lavapump", 10000000, true ),
				GeneratorUpgrade( "Smelting Furnace", "up-refinery", 60000000, true ),
				GeneratorUpgrade( "Bigger Buckets", "up-excavator", 350000000, true ),
				GeneratorUpgrade( "Core Coolant", "up-corerig", 2000000000, true ),
				GeneratorUpgrade( "Crystal Lenses", "up-forge", 12000000000, false ),
				GeneratorUpgrade( "Cloud Anchors", "up-skymine", 75000000000, false ),
				GeneratorUpgrade( "Rocket Fuel", "up-moondigger", 500000000000, false ),
			};

			/// <summary>
			/// Four steps priced at 10, 50, 250 and 1000 times the generator's base price,
			/// multiplying its output by 2, 3, 5 and then 10.
			/// </summary>
			private static UpgradeDefinition GeneratorUpgrade( string name, string artIconName, ulong generatorPrice, bool available )
			{
				// For the Stone Pick, with base price 120, the steps cost 1200, 6000, 30000 and
				// 120000. The largest base, 500000000000, gives a top price of 5 × 10^14, well
				// within ulong.
				return new UpgradeDefinition
				{
					Name = name, ArtIconName = artIconName, Available = available,
					Prices = new ItemCost[] { Blocks( generatorPrice * 10 ), Blocks( generatorPrice * 50 ), Blocks( generatorPrice * 250 ), Blocks( generatorPrice * 1000 ) },
					UpgradeMultiplications = new float[] { 2, 3, 5, 10 }
				};
			}

			private static ItemCost Blocks( ulong cost )
			{
				// BaseCurrency prices are what this file calls blocks.
				return new ItemCost { Currency = eCurrency.BaseCurrency, Cost = cost };
			}

			private static ItemCost Gems( ulong cost )
			{
				// IAPCurrency prices are gems, the bought currency.
				return new ItemCost { Currency = eCurrency.IAPCurrency, Cost = cost };
			}
		}
	}
}
