/*
 * Checks the stores in two ways: through the separate host's printed screen dumps and, for the
 * purchase flows, in process. In process, BillingManager keeps the last pack requested, and
 * CompletePurchase finishes a purchase as if paid. A buy the player cannot afford opens a Not
 * Enough dialog whose Yes asks billing for a pack. Completing that pack is expected to credit it
 * and finish the buy that was waiting on it, while a request that is never completed credits
 * nothing.
 */
using ClickerEngine;
using Xunit;

/// <summary>
/// Jobs 5, 6, 7, 8, 9 and 14: the shop, upgrades, Get More, the free gems video, customise and
/// the rate prompt.
/// </summary>
public class StoreTests
{
    [Fact]
    public void Shop_BuySpendsAndRaisesPriceBy115_TooFewBlocksAsksForSmallestGiftPack()
    {
        string prefs = HostProcess.Prefs("blocks s 25", "player_level s 1");

        // 25 blocks buy exactly one Dirt Shovel at 25, leaving 0. The next price, 25 × 1.15 =
        // 28.75, shows as 28. The second Buy, with 0 blocks, opens the dialog whose Yes asks for
        // the smallest gift pack.
        string output = HostProcess.Run(prefs, "click btn_Shop/ButtonScript", "wait 1", "screen",
            "click 000 Shop Button/btn_Buy", "screen", "click 000 Shop Button/btn_Buy", "click btn_Yes");

        // screens[1] is the shop as opened and screens[2] is the shop after the first buy.
        string[] screens = output.Split("== screen: ");
        Assert.StartsWith("Shop", screens[1]);
        Assert.Equal(15, HostProcess.Count(screens[1], "Shop Button/lbl_ItemTitle: "));
        Assert.Contains("000 Shop Button/lbl_ItemTitle: Dirt Shovel", screens[1]);
        Assert.Contains("000 Shop Button/lbl_BlocksPerSecond: +0.2", screens[1]);
        Assert.Contains("000 Shop Button/lbl_ItemPrice: 25", screens[1]);
        Assert.Contains("000 Shop Button/lbl_Level: 0", screens[1]);
        Assert.Contains("Main/lbl_Blocks: 0", screens[2]);
        Assert.Contains("000 Shop Button/lbl_ItemPrice: 28", screens[2]);
        Assert.Contains("000 Shop Button/lbl_Level: 1", screens[2]);
        Assert.Contains("[dialog] Not Enough Blocks", output);
        Assert.Contains("[billing] purchase of giftpack_a", output);
    }

    [Fact]
    public void Upgrades_ShowLevels_BuyingRaisesThem_MaxLevel_TooFewGemsAsksForGemPack()
    {
        // generator 0's upgrade (saved in slot 1) is at its last step
        string prefs = HostProcess.Prefs("blocks s 100", "gems s 10", "player_level s 4", "upgrade_count_1 i 4");

        // The first offline-upgrade Buy spends all 10 gems and raises it from 0% to 5%. Row 000 is
        // the click upgrade, bought with blocks, so its next step moves from 2x to 3x and blocks
        // fall below 100. The last offline-upgrade Buy then finds 0 gems.
        string output = HostProcess.Run(prefs, "click btn_Upgrades/ButtonScript", "wait 1", "screen",
            "click UpgradeButton(Clone)/btn_Buy", "click 000 Shop Button/btn_Buy", "screen",
            "click UpgradeButton(Clone)/btn_Buy", "click btn_Yes");

        string[] screens = output.Split("== screen: ");
        Assert.StartsWith("Upgrades", screens[1]);
        Assert.Contains("UpgradeButton(Clone)/lbl_Level: Current: 0%", screens[1]);
        Assert.Contains("000 Shop Button/lbl_Level: Next: 2x Click", screens[1]);
        Assert.Contains("001 Shop Button/lbl_ItemPrice: MAX LEVEL", screens[1]);
        Assert.Contains("UpgradeButton(Clone)/lbl_Level: Current: 5%", screens[2]);
        Assert.Contains("000 Shop Button/lbl_Level: Next: 3x Click", screens[2]);
        Assert.Contains("Main/lbl_Gems: 0", screens[2]);
        Assert.True(HostProcess.Number(screens[2], "Main/lbl_Blocks") < 100);
        Assert.Contains("[dialog] Not Enough Gems", output);
        Assert.Contains("[billing] purchase of gempack_a", output);
    }

    [Fact]
    public void GetMore_ListsNinePacksWithBadges_ATapAsksBilling_UnpaidCreditsNothing()
    {
        InProcessGame.Start();
        InProcessGame.Open("btn_GetMore");
        GameData.UnitsOfProduct.Value = 0;
        GameData.IAPCurrency.Value = 0;

        // The screen is captured before the click, and the wait lets the click reach billing.
        string screen = InProcessGame.Screen();
        Assert.True(Program.Click("001 IAP Button/btn_Buy"));
        Program.Wait(0.1f);

        Assert.Equal(9, HostProcess.Count(screen, "IAP Button/lbl_Title: "));
        Assert.Contains("000 IAP Button/lbl_Title: Block Doubler!", screen);
        Assert.Equal(3, HostProcess.Count(screen, "lbl_BestValue: "));
        Assert.Contains("004 IAP Button/lbl_BestValue: MOST POPULAR", screen);
        Assert.Contains("005 IAP Button/lbl_BestValue: BEST VALUE", screen);
        Assert.Contains("008 IAP Button/lbl_BestValue: BEST VALUE", screen);
        Assert.Equal("giftpack_a", BillingManager.Find().LastRequested.Name);
        // The request alone must credit nothing: blocks stay low and gems stay at 0.
        Assert.True(GameData.UnitsOfProduct.Value < 100);
        Assert.Equal(0UL, GameData.IAPCurrency.Value);
    }

    [Fact]
    public void PaidPack_Credits_DoublerShowsBoughtAndDoubles_CompletesThePurchaseWaitingOnIt()
    {
        InProcessGame.Start();
        BillingManager billing = BillingManager.Find();
        ClickGameManager game = ClickGameManager.Instance;

        GameData.UnitsOfProduct.Value = 0;
        GameData.IAPCurrency.Value = 0;
        // Printed captures the log written while the action runs. From zero balances, gift pack B
        // and gem pack C leave 50,000 blocks and 300 gems.
        Assert.Contains("[analytics] event In App Purchase", InProcessGame.Printed(() => billing.CompletePurchase(BillingItemCollection.GiftPackB)));
        billing.CompletePurchase(BillingItemCollection.IAPCurrencyPackC);
        Assert.Equal(50000UL, GameData.UnitsOfProduct.Value);
        Assert.Equal(300UL, GameData.IAPCurrency.Value);

        // a Stone Pick waits on the gift pack the shop asked for
        int owned = game.GetNumGeneratorsOfIndex(1);
        ulong price = game.GetGeneratorCost(1);
        InProcessGame.Open("btn_Shop");
        // Blocks are zeroed after opening the shop, so the Buy on row 001 must fall short and open
        // the dialog.
        GameData.UnitsOfProduct.Value = 0;
        Assert.True(Program.Click("001 Shop Button/btn_Buy"));
        Assert.True(Program.Click("btn_Yes"));
        Assert.Same(BillingItemCollection.GiftPackA, billing.LastRequested);
        billing.CompletePurchase(billing.LastRequested);
        Assert.Equal(owned + 1, game.GetNumGeneratorsOfIndex(1));
        // Gift pack A adds 10,000, and the Stone Pick waiting on it is then paid from that.
        Assert.Equal(10000UL - price, GameData.UnitsOfProduct.Value);

        InProcessGame.Start();
        // The click upgrade is row 000 and the offline upgrade is UpgradeButton(Clone). Each is
        // bought with no balance and completed by the pack it asks for.
        int clickUpgrades = game.GetNumUpgradesOfIndex(0);
        int offlineLevel = SaveData.UserStats.OfflineProductionLevel;
        InProcessGame.Open("btn_Upgrades");
        GameData.UnitsOfProduct.Value = 0;
        GameData.IAPCurrency.Value = 0;
        Assert.True(Program.Click("000 Shop Button/btn_Buy"));
        Assert.True(Program.Click("btn_Yes"));
        billing.CompletePurchase(billing.LastRequested);
        Assert.Equal(clickUpgrades + 1, game.GetNumUpgradesOfIndex(0));
        Assert.True(Program.Click("UpgradeButton(Clone)/btn_Buy"));
        Assert.True(Program.Click("btn_Yes"));
        billing.CompletePurchase(billing.LastRequested);
        Assert.Equal(offlineLevel + 1, SaveData.UserStats.OfflineProductionLevel);

        InProcessGame.Start();
        InProcessGame.Open("btn_Customise");
        GameData.IAPCurrency.Value = 0;
        Assert.True(Program.Click("001 Customise Button/ButtonScript"));
        Assert.True(Program.Click("btn_Yes"));
        billing.CompletePurchase(billing.LastRequested);
        // Row 001 of Customise is Oak Log, so completing its pack buys and equips it.
        Assert.Equal("BlockTextures/oak-log", CustomisableItems.Instance.GetEquippedItem().TexturePath);

        InProcessGame.Start();
        billing.CompletePurchase(BillingItemCollection.IAPBlockDoubler);
        ulong perTap = (ulong)GameConstants.Upgrades.ClickUpgradeDefinition.GetMultiplicationForLevel(game.GetNumUpgradesOfIndex(0));
        ulong before = GameData.UnitsOfProduct.Value;
        // With the doubler, one press on the block adds twice the click upgrade's per-tap value.
        UnityEngine.EngineHost.MouseDown(SceneBuilder.Block);
        Assert.Equal(before + 2 * perTap, GameData.UnitsOfProduct.Value);
        InProcessGame.Open("btn_GetMore");
        Assert.Contains("000 IAP Button/lbl_Price: Bought", InProcessGame.Screen());
    }

    [Fact]
    public void FreeGemsVideo_ClickLoadsNextFrame_PlaysAndCreditsGemsWithAMessage()
    {
        InProcessGame.Start();
        InProcessGame.Open("btn_GetMore");
        Assert.Contains("Video Reward/lbl_Title: 3 Free Gems", InProcessGame.Screen());
        GameData.IAPCurrency.Value = 5;

        // The click only starts loading the video: gems stay at 5 until the next frames, when the
        // reward adds 3 and a message shows.
        Assert.True(Program.Click("Video Reward/btn_Buy"));
        Assert.Equal(5UL, GameData.IAPCurrency.Value);
        Program.Wait(0.1f);

        Assert.Equal(8UL, GameData.IAPCurrency.Value);
        Assert.True(QuatenixMsgBox.IsShowingDialog());
        Assert.Equal("You received a reward of 3 Gems!", QuatenixMsgBox.Instance.lbl_Message.text);
    }

    [Fact]
    public void Customise_LockedRows_GetWithGems_EquipAndEquipped_SkinSavedAcrossRestart_TooFewGemsAsksForGemPack()
    {
        // level 11 shown: Grass and Oak Log (10) and Oak Planks (11) are open, Cobblestone (12) is not
        string prefs = HostProcess.Prefs("player_level s 10", "gems s 20");

        // Buy row 001 (Oak Log) with 10 of the 20 gems, which equips it, then equip row 000
        // (Grass) again. Equip 001 once more, then try row 002 (Oak Planks) with the 10 gems left,
        // which is not enough, and answer Yes.
        string output = HostProcess.Run(prefs, "click btn_Customise/ButtonScript", "wait 1", "screen",
            "click 001 Customise Button/ButtonScript", "screen", "click 000 Customise Button/ButtonScript", "screen",
            "click 001 Customise Button/ButtonScript", "click 002 Customise Button/ButtonScript", "click btn_Yes");
        string restarted = HostProcess.Run(prefs, "screen");

        string[] screens = output.Split("== screen: ");
        Assert.StartsWith("Customise", screens[1]);
        Assert.Equal(28, HostProcess.Count(screens[1], "Customise Button/lbl_ItemTitle: "));
        Assert.Contains("000 Customise Button/lbl_BuyButtonText: EQUIPPED", screens[1]);
        Assert.Contains("001 Customise Button/lbl_BuyButtonText: GET", screens[1]);
        Assert.Contains("003 Customise Button/lbl_UnlockText: Requires level 12", screens[1]);
        // A locked row has no ButtonScript, so it cannot be clicked.
        Assert.DoesNotContain("003 Customise Button/ButtonScript", screens[1]);
        Assert.Contains("001 Customise Button/lbl_BuyButtonText: EQUIPPED", screens[2]);
        Assert.Contains("000 Customise Button/lbl_BuyButtonText: EQUIP\n", screens[2]);
        Assert.Contains("Main/lbl_Gems: 10", screens[2]);
        Assert.Contains("block skin: BlockTextures/oak-log", screens[2]);
        Assert.Contains("block skin: BlockTextures/grass", screens[3]);
        Assert.Contains("[dialog] Not Enough Diamonds", output);
        Assert.Contains("[billing] purchase of gempack_a", output);
        // The second run on the same prefs shows Oak Log, the last skin equipped.
        Assert.Contains("block skin: BlockTextures/oak-log", restarted);
    }

    [Fact]
    public void RatePrompt_ASpendAtTheThresholdAsksOnce()
    {
        // Dynamite Crate costs 80,000, above the default threshold of 50,000
        string prefs = HostProcess.Prefs("blocks s 200000", "player_level s 1");

        // The first buy reaches the threshold and opens the prompt, answered No. The second buy
        // costs the same but must not ask again, and level 2 on row 005 shows both buys went
        // through.
        string output = HostProcess.Run(prefs, "click btn_Shop/ButtonScript", "wait 1", "click 005 Shop Button/btn_Buy",
            "screen", "click btn_No", "click 005 Shop Button/btn_Buy", "screen");

        Assert.Equal(1, HostProcess.Count(output, "[dialog] Enjoying the game?"));
        Assert.Contains("DialogParent/lbl_Message: Would you like to rate the game?", output);
        Assert.Equal("2", HostProcess.Label(output, "005 Shop Button/lbl_Level"));
    }
}
