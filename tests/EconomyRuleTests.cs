/*
 * Checks the economy rules of ClickGameManager, ClickerUtility and the upgrade definitions in two
 * ways. Most tests call InProcessGame.Start, set GameData values and call the manager directly.
 * The generator-upgrade and offline tests instead write a prefs file with HostProcess.Prefs, drive
 * a separate host with text commands, and read label values back from its printed screen dumps.
 * Each in-process test sets every GameData value it later asserts on right after Start.
 */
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
    /// <summary>
    /// 120 × 1.15^10 is about 485.5, so the expected 485 is that cost with the fraction dropped.
    /// </summary>
    [Fact]
    public void CalcGeneratorCost_GrowsBy115ForEachOwned()
    {
        Assert.Equal(485UL, ClickGameManager.Instance.CalcGeneratorCost(120L, 10));
    }

    [Fact]
    public void ExpForLevel_FollowsTheCurve()
    {
        Assert.Equal(396UL, ClickerUtility.ExpForLevel(10UL));
    }

    /// <summary>
    /// The gain is 36, 39 and 50 plus 5, taken as the costs of levels 0, 1 and 2, so one call must
    /// pass three levels and leave 5 as experience. Gems are zeroed first so that 3 shows exactly
    /// one per level.
    /// </summary>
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
        // The label shows the stored level plus one, so stored 3 reads Level 4.
        Assert.Equal("Level 4", ClickGameMainBehaviour.Instance.lbl_Level.text);
    }

    /// <summary>
    /// Level 0 is below the first step and gives 1, and level 1 gives the first step's 2. Level 9
    /// is past the last step and gives the last value, 250. The offline definition at level 3 is
    /// expected to give 1.
    /// </summary>
    [Theory]
    [InlineData(true, 0, 1f)]
    [InlineData(true, 1, 2f)]
    [InlineData(true, 9, 250f)]
    [InlineData(false, 3, 1f)]
    public void GetMultiplicationForLevel_OneBelowTheFirstStep_LastPastTheEnd(bool click, int level, float expected)
    {
        UpgradeDefinition definition = click ? GameConstants.Upgrades.ClickUpgradeDefinition : GameConstants.Upgrades.OfflineProductionUpgradeDefinition;
        Assert.Equal(expected, definition.GetMultiplicationForLevel(level));
    }

    /// <summary>
    /// Each row pairs a held amount with a cost. With nothing held, 10,000 is still covered by
    /// giftpack_a and 10,001 already needs giftpack_b. 5,000,001 blocks and 301 gems are past every
    /// pack, so no pack can be asked for.
    /// </summary>
    [Theory]
    [InlineData(eCurrency.BaseCurrency, 0UL, 10000UL, "giftpack_a")]
    [InlineData(eCurrency.BaseCurrency, 0UL, 10001UL, "giftpack_b")]
    [InlineData(eCurrency.BaseCurrency, 1000UL, 251000UL, "giftpack_c")]
    [InlineData(eCurrency.BaseCurrency, 0UL, 5000001UL, null)]
    [InlineData(eCurrency.IAPCurrency, 10UL, 36UL, "gempack_b")]
    [InlineData(eCurrency.IAPCurrency, 0UL, 301UL, null)]
    public void BuyIAPForItemCost_AsksForTheSmallestCoveringPack_ElseOpensGetMore(eCurrency currency, ulong held, ulong cost, string expected)
    {
        InProcessGame.Start();
        (currency == eCurrency.BaseCurrency ? GameData.UnitsOfProduct : GameData.IAPCurrency).Value = held;
        // The held amount goes only into the row's currency. before is the last billing request
        // ahead of the call; when no pack covers the cost, that request must stay the same and the
        // IAP menu must be on top instead.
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

    /// <summary>
    /// The other currency is set to 1,000 and checked afterwards, so a spend from the wrong balance
    /// fails the last assertion. A cost equal to the balance is spent down to 0, while a cost one
    /// above it is refused and leaves the balance untouched.
    /// </summary>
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
        // The saved rate status is deleted first, so an answer stored by an earlier run cannot
        // suppress the prompt.
        PlayerPrefs.DeleteKey("UserRateStatus");
        // 60,000 blocks cover both costs, so the spend always succeeds and only the cost decides
        // whether the prompt shows.
        GameData.UnitsOfProduct.Value = 60000;

        ClickGameManager.Instance.SpendCurrencyIfPossible(new ItemCost { Currency = eCurrency.BaseCurrency, Cost = cost });

        // An open dialog counts only if its title is the rate prompt's.
        Assert.Equal(asks, QuatenixMsgBox.IsShowingDialog() && QuatenixMsgBox.Instance.lbl_Title.text == "Enjoying the game?");
        if (asks)
        {
            Assert.True(Program.Click("btn_Yes"));
            Assert.StartsWith("market://", EngineHost.OpenedUrls.Last());
        }
    }

    [Fact]
    public void GeneratorUpgrade_Row2BuysId2_RaisesGenerator1_MaxLevelAfterFour_Saved()
    {
        // one Stone Pick: 1 block/s
        string row = "002 Shop Button/";
        // Both runs use the same prefs file, so the second run starts from what the first saved
        // when it quit.
        string prefs = HostProcess.Prefs("blocks s 157320", "player_level s 4", "generator_count_1 i 1");

        // Buy is clicked five times; only four buys are expected to go through, and the fifth
        // finds the row at MAX LEVEL.
        string output = HostProcess.Run(prefs, "click btn_Upgrades/ButtonScript", "wait 1",
            "click " + row + "btn_Buy", "click " + row + "btn_Buy", "click " + row + "btn_Buy", "click " + row + "btn_Buy",
            "click " + row + "btn_Buy", "screen", "wait 10", "screen", "quit");
        string restarted = HostProcess.Run(prefs, "wait 10", "screen");

        // The text up to the last screen dump ends with the dump taken right after buying, so
        // bought is the count then and waited is the count ten seconds later.
        ulong bought = HostProcess.Number(output.Substring(0, output.LastIndexOf("== screen")), "Main/lbl_Blocks");
        ulong waited = HostProcess.Number(output, "Main/lbl_Blocks");
        // The analytics stub logs each purchase, so counting its lines counts the upgrades bought.
        Assert.Equal(4, HostProcess.Count(output, "bought item ClickerEngine.Level3Upgrade"));
        Assert.Equal("MAX LEVEL", HostProcess.Label(output, row + "lbl_ItemPrice"));
        // 10 blocks/s with the four upgrades, before and after the restart
        Assert.InRange(waited - bought, 96UL, 104UL);
        // The restarted run loads the blocks saved on quit, so the same gain there shows the four
        // upgrades were saved too.
        Assert.InRange(HostProcess.Number(restarted, "Main/lbl_Blocks") - waited, 96UL, 104UL);
    }

    /// <summary>
    /// At 1 block/s, 2 hours is 7,200 blocks, and a quarter of that is 1,800. 20 hours is capped at
    /// 12 (43,200 s), a quarter is 10,800, and doubled it is 21,600. 0.05 hours is 180 s, which
    /// gives 45 and, being under five minutes, no Welcome Back message.
    /// </summary>
    [Theory]
    [InlineData(2.0, 25, false, 1800UL, true)]
    [InlineData(20.0, 25, true, 21600UL, true)]
    [InlineData(0.05, 25, false, 45UL, false)]
    public void OfflineAward_PercentOfAtMost12HoursProduction_DoubledWithDoubler_MessageAfter5Minutes(double hoursAway, int percent, bool doubler, ulong expected, bool message)
    {
        // one Stone Pick: 1 block/s
        DateTime closed = DateTime.Now.AddHours(-hoursAway);
        string prefs = HostProcess.Prefs("generator_count_1 i 1", "user_offline_percent i " + percent, "iap_block_doubler i " + (doubler ? 1 : 0),
            "user_time_closed s " + closed.Ticks);

        string output = HostProcess.Run(prefs, "screen");

        // the seconds the host takes to start count as time away too
        ulong most = (ulong)Math.Min((DateTime.Now - closed).TotalSeconds, 43200) * (ulong)percent / 100 * (doubler ? 2UL : 1UL);
        // most applies the same steps to the time measured after the run. The cap comes first and
        // then the cast, the percent and the division by 100 are done in integers, and the doubler
        // last. With 20 hours away the cap makes it exactly 21,600.
        Assert.InRange(HostProcess.Number(output, "Main/lbl_Blocks"), expected, most);
        Assert.Equal(message, output.Contains("Welcome Back!"));
    }
}
