using System;
using System.Linq;
using ClickerEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules under the shop, levels, upgrades, packs and offline production.
/// </summary>
public class EconomyRuleTests
{
    [Theory]
    [InlineData(25L, 0, 25UL)]
    [InlineData(25L, 1, 28UL)]
    [InlineData(100L, 3, 152UL)]
    [InlineData(120L, 10, 485UL)]
    [InlineData(80000000000L, 0, 80000000000UL)]
    public void CalcGeneratorCost_GrowsBy115ForEachOwned(long baseCost, int owned, ulong expected)
    {
        Assert.Equal(expected, ClickGameManager.Instance.CalcGeneratorCost(baseCost, owned));
    }

    [Theory]
    [InlineData(0UL, 36UL)]
    [InlineData(1UL, 39UL)]
    [InlineData(2UL, 50UL)]
    [InlineData(10UL, 396UL)]
    public void ExpForLevel_FollowsTheCurve(ulong level, ulong expected)
    {
        Assert.Equal(expected, ClickerUtility.ExpForLevel(level));
    }

    [Fact]
    public void ApplyExperience_OneLargeGainPassesSeveralLevels_AGemForEach()
    {
        InProcessGame.Start();
        GameData.Levels.CurrentLevel.Value = 0;
        GameData.IAPCurrency.Value = 0;

        ClickGameManager.Instance.ApplyExperience(36 + 39 + 50 + 5);

        Assert.Equal(3UL, GameData.Levels.CurrentLevel.Value);
        Assert.Equal(5f, GameData.Levels.CurrentExp.Value);
        Assert.Equal(3UL, GameData.IAPCurrency.Value);
        Assert.Equal("Level 4", ClickGameMainBehaviour.Instance.lbl_Level.text);
    }

    [Theory]
    [InlineData(true, -1, 1f)]
    [InlineData(true, 0, 1f)]
    [InlineData(true, 1, 2f)]
    [InlineData(true, 8, 250f)]
    [InlineData(true, 9, 250f)]
    [InlineData(false, 3, 1f)]
    public void GetMultiplicationForLevel_OneBelowTheFirstStep_LastPastTheEnd(bool click, int level, float expected)
    {
        UpgradeDefinition definition = click ? GameConstants.Upgrades.ClickUpgradeDefinition : GameConstants.Upgrades.OfflineProductionUpgradeDefinition;
        Assert.Equal(expected, definition.GetMultiplicationForLevel(level));
    }

    [Theory]
    [InlineData(eCurrency.BaseCurrency, 0UL, 10000UL, "giftpack_a")]
    [InlineData(eCurrency.BaseCurrency, 0UL, 10001UL, "giftpack_b")]
    [InlineData(eCurrency.BaseCurrency, 1000UL, 251000UL, "giftpack_c")]
    [InlineData(eCurrency.BaseCurrency, 0UL, 5000000UL, "giftpack_e")]
    [InlineData(eCurrency.BaseCurrency, 0UL, 5000001UL, null)]
    [InlineData(eCurrency.IAPCurrency, 0UL, 25UL, "gempack_a")]
    [InlineData(eCurrency.IAPCurrency, 10UL, 36UL, "gempack_b")]
    [InlineData(eCurrency.IAPCurrency, 0UL, 300UL, "gempack_c")]
    [InlineData(eCurrency.IAPCurrency, 0UL, 301UL, null)]
    public void BuyIAPForItemCost_AsksForTheSmallestCoveringPack_ElseOpensGetMore(eCurrency currency, ulong held, ulong cost, string expected)
    {
        InProcessGame.Start();
        (currency == eCurrency.BaseCurrency ? GameData.UnitsOfProduct : GameData.IAPCurrency).Value = held;
        BillingItem before = BillingManager.Find().LastRequested;

        ClickGameManager.Instance.BuyIAPForItemCost(new ItemCost { Currency = currency, Cost = cost });

        if (expected == null)
        {
            Assert.Same(before, BillingManager.Find().LastRequested);
            Assert.Same(InProcessGame.Menus.IAPMenu, InProcessGame.Menus.TopMenu);
        }
        else
        {
            Assert.Equal(expected, BillingManager.Find().LastRequested.Name);
        }
    }

    [Theory]
    [InlineData(eCurrency.BaseCurrency, 100UL, 100UL, true, 0UL)]
    [InlineData(eCurrency.BaseCurrency, 99UL, 100UL, false, 99UL)]
    [InlineData(eCurrency.IAPCurrency, 7UL, 5UL, true, 2UL)]
    [InlineData(eCurrency.IAPCurrency, 4UL, 5UL, false, 4UL)]
    public void SpendCurrencyIfPossible_SpendsTheRightCurrency_OrRefuses(eCurrency currency, ulong held, ulong cost, bool spent, ulong left)
    {
        InProcessGame.Start();
        bool blocks = currency == eCurrency.BaseCurrency;
        GameData.UnitsOfProduct.Value = blocks ? held : 1000;
        GameData.IAPCurrency.Value = blocks ? 1000 : held;

        Assert.Equal(spent, ClickGameManager.Instance.SpendCurrencyIfPossible(new ItemCost { Currency = currency, Cost = cost }));

        Assert.Equal(left, (blocks ? GameData.UnitsOfProduct : GameData.IAPCurrency).Value);
        Assert.Equal(1000UL, (blocks ? GameData.IAPCurrency : GameData.UnitsOfProduct).Value);
    }

    [Theory]
    [InlineData(49999UL, false)]
    [InlineData(50000UL, true)]
    public void RatePrompt_AsksFromTheThresholdUp_YesOpensTheStorePage(ulong cost, bool asks)
    {
        InProcessGame.Start();
        PlayerPrefs.DeleteKey("UserRateStatus");
        GameData.UnitsOfProduct.Value = 60000;

        ClickGameManager.Instance.SpendCurrencyIfPossible(new ItemCost { Currency = eCurrency.BaseCurrency, Cost = cost });

        Assert.Equal(asks, QuatenixMsgBox.IsShowingDialog() && QuatenixMsgBox.Instance.lbl_Title.text == "Enjoying the game?");
        if (asks)
        {
            Assert.True(Program.Click("btn_Yes"));
            Assert.StartsWith("market://", EngineHost.OpenedUrls.Last());
        }
    }

    [Theory]
    [InlineData(1, 120UL, "1.0", "10.0")]
    [InlineData(11, 2000000000UL, "3,500,000.0", "35,000,000.0")]
    public void GeneratorUpgrade_RowGPlus1BuysIdGPlus1_RaisesGeneratorG_MaxLevelAfterFour_Saved(int g, ulong price, string before, string after)
    {
        string row = (g + 1).ToString("D3") + " Shop Button/";
        string prefs = HostProcess.Prefs("blocks s " + price * 1311, "player_level s 4", "generator_count_" + g + " i 1");

        string output = HostProcess.Run(prefs, "screen", "click btn_Upgrades/ButtonScript", "wait 1",
            "click " + row + "btn_Buy", "click " + row + "btn_Buy", "click " + row + "btn_Buy", "click " + row + "btn_Buy",
            "click " + row + "btn_Buy", "screen", "quit");
        string restarted = HostProcess.Run(prefs, "screen");

        Assert.Contains("Main/lbl_BlocksPerSecond: " + before + " blocks/s", output);
        Assert.Equal(4, HostProcess.Count(output, "bought item ClickerEngine.Level" + (g + 2) + "Upgrade"));
        Assert.Equal(after + " blocks/s", HostProcess.Label(output, "Main/lbl_BlocksPerSecond"));
        Assert.Equal("MAX LEVEL", HostProcess.Label(output, row + "lbl_ItemPrice"));
        Assert.Equal(after + " blocks/s", HostProcess.Label(restarted, "Main/lbl_BlocksPerSecond"));
    }

    [Theory]
    [InlineData(20.0, 10, false, 4320UL, true)]
    [InlineData(2.0, 25, false, 1800UL, true)]
    [InlineData(20.0, 25, true, 21600UL, true)]
    [InlineData(0.05, 25, false, 45UL, false)]
    public void OfflineAward_PercentOfAtMost12HoursProduction_DoubledWithDoubler_MessageAfter5Minutes(double hoursAway, int percent, bool doubler, ulong expected, bool message)
    {
        // one Stone Pick: 1 block/s
        string prefs = HostProcess.Prefs("generator_count_1 i 1", "user_offline_percent i " + percent, "iap_block_doubler i " + (doubler ? 1 : 0),
            "user_time_closed s " + DateTime.Now.AddHours(-hoursAway).Ticks);

        string output = HostProcess.Run(prefs, "screen");

        Assert.Equal(expected, HostProcess.Number(output, "Main/lbl_Blocks"));
        Assert.Equal(message, output.Contains("Welcome Back!"));
    }
}
