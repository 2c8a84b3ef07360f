/*
 * Runs the manager calls a game built on the engine makes, one after another on a single started
 * game. It covers sell and currency clicks, generator counts and costs by type and by index, an
 * upgrade buy, and finally DeleteAllData. The steps share the game's state, so each sets the
 * balances it depends on just before its call.
 */
using ClickerEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 17: the ClickGameManager calls a game built on the engine makes.
/// </summary>
public class EngineCallTests
{
    [Fact]
    public void EngineCalls_SellClick_CurrencyClick_TypeBasedCountsAndCosts_UpgradeBuy_DeleteAllData()
    {
        InProcessGame.Start();
        ClickGameManager game = ClickGameManager.Instance;

        // Selling takes one block and returns true; at 0 it returns false and the count stays 0.
        GameData.UnitsOfProduct.Value = 5;
        Assert.True(game.OnProductSoldClicked());
        Assert.Equal(4UL, GameData.UnitsOfProduct.Value);
        GameData.UnitsOfProduct.Value = 0;
        Assert.False(game.OnProductSoldClicked());
        Assert.Equal(0UL, GameData.UnitsOfProduct.Value);

        ulong money = GameData.Money.Value;
        Assert.True(game.OnProductIsCurrencyClicked());
        Assert.Equal(money + 1, GameData.Money.Value);

        // Level3Generator is counted at index 2, and its cost is CalcGeneratorCost with base 600
        // and the new owned count.
        int moles = game.GetNumGeneratorsOfType<Level3Generator>();
        game.AddGeneratorOfType<Level3Generator>();
        Assert.Equal(moles + 1, game.GetNumGeneratorsOfType<Level3Generator>());
        Assert.Equal(moles + 1, game.GetNumGeneratorsOfIndex(2));
        Assert.Equal(game.CalcGeneratorCost(600, moles + 1), game.GetGeneratorCost<Level3Generator>());

        // an upgrade of generator 0 is id 1, and its buy says it went through
        GameData.UnitsOfProduct.Value = 100000;
        // After the buy, generator 0's multiplier must equal its definition's value for one step
        // more than before.
        int steps = game.GetNumUpgradesOfIndex(1);
        Assert.True(game.OnBuyUpgrade<Level2Upgrade>());
        Assert.Equal(GameConstants.Upgrades.UpgradeDefinitions[0].GetMultiplicationForLevel(steps + 1), game.GetProductGeneratorMultiplier(0));

        // Gems are saved before the wipe, so loading them afterwards checks that DeleteAllData
        // also removed the saved value, not only the live one.
        GameData.IAPCurrency.Value = 3;
        SaveData.SaveIAPCurrency();
        game.DeleteAllData();
        Assert.Equal(0, game.GetNumGeneratorsOfType<Level3Generator>());
        Assert.Equal(0, game.GetNumUpgradesOfIndex(1));
        Assert.Equal(0f, game.GetProductPerSeconds());
        // blocks is the prefs key the block balance is saved under.
        Assert.False(PlayerPrefs.HasKey("blocks"));
        SaveData.LoadIAPCurrency();
        Assert.Equal(0UL, GameData.IAPCurrency.Value);
    }
}
