/*
 * Checks the play screen in two ways. One is through a separate host process, fed text commands
 * and read back from its printed screen dumps. The other is in process, where the test starts the
 * game, sets GameData and steps time with Program.Wait or Program.Run. Values set in process show
 * on later frames, so each change is followed by a short wait before labels, icons or badges are
 * read. A locked button is recognised by a red channel of 0.5 on its icon and by the info bubble's
 * text.
 */
using System.Linq;
using ClickerEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 2, 3, 4, 10, 11, 15 and 16: the play screen and what slides over it, and the unlock
/// levels of its buttons.
/// </summary>
public class PlayScreenTests
{
    /// <summary>
    /// 18 taps of 2 blocks make 36 blocks, and the 36 experience that lifts the level. Escape then
    /// opens the quit dialog, and the three taps under it must leave the count at 36.
    /// </summary>
    [Fact]
    public void Tap_AddsBlocksPerTap_FloatsTheNumber_LevelsUpWithAGem_IgnoredUnderADialog()
    {
        // the first click upgrade: 2 blocks a tap; level 1 (shown 2) needs 36 experience
        string prefs = HostProcess.Prefs("upgrade_count_0 i 1");

        string output = HostProcess.Run(prefs, "tap 18", "screen", "key Escape", "tap 3", "screen");

        // Everything before the last dump is the state after the 18 taps.
        string tapped = output.Substring(0, output.LastIndexOf("== screen"));
        Assert.Equal(36UL, HostProcess.Number(tapped, "Main/lbl_Blocks"));
        Assert.Contains("FloatingNumber(Clone): +2", tapped);
        Assert.Equal("Level 2", HostProcess.Label(tapped, "Main/lbl_Level"));
        Assert.True(HostProcess.Number(tapped, "Main/lbl_Gems") >= 1);
        Assert.Contains("(dialog open)", output.Substring(output.LastIndexOf("== screen")));
        Assert.Equal(36UL, HostProcess.Number(output, "Main/lbl_Blocks"));
    }

    [Fact]
    public void IdleProduction_ABoughtGeneratorAddsBlocksOverTime()
    {
        // the Stone Pick's first upgrade (x2) is owned, and the doubler
        string prefs = HostProcess.Prefs("blocks s 120", "player_level s 1", "upgrade_count_2 i 1", "iap_block_doubler i 1");

        // Buying row 001 adds one Stone Pick. At 1 block/s, doubled by the upgrade and doubled
        // again by the doubler, that is 4 blocks/s, about 40 over ten seconds, hence the range 36
        // to 44.
        string output = HostProcess.Run(prefs, "click btn_Shop/ButtonScript", "wait 1", "click 001 Shop Button/btn_Buy",
            "key Escape", "wait 1", "screen", "wait 10", "screen");

        int split = output.LastIndexOf("== screen");
        ulong before = HostProcess.Number(output.Substring(0, split), "Main/lbl_Blocks");
        ulong after = HostProcess.Number(output, "Main/lbl_Blocks");
        Assert.InRange(after - before, 36UL, 44UL);
        // the blocks mined gave experience, saved when the host quit at the end of its input
        Assert.True(float.Parse(HostProcess.Saved(prefs, "player_exp"), System.Globalization.CultureInfo.InvariantCulture) > 0);
    }

    [Fact]
    public void Unlocks_LockedButtonSaysLevelRequired_LevelUpUnlocks_EachBadgeCountsItsAffordables()
    {
        InProcessGame.Start();
        MenuPlay play = InProcessGame.Menus.PlayMenu;
        // Stored level 3 shows as Level 4, one below the level 5 the Upgrades button needs, so
        // opening it must leave play on top.
        GameData.Levels.CurrentLevel.Value = 3;
        Program.Wait(0.1f);
        InProcessGame.Open("btn_Upgrades");
        Assert.Same(play, InProcessGame.Menus.TopMenu);
        Assert.Equal(0.5f, play.btn_Upgrades.ButtonIcon.color.r);
        Assert.Equal("Level 5 required", play.InfoBubble.lbl_BubbleText.text);

        // One point of experience short of the next level, so a single tap crosses it.
        GameData.Levels.CurrentExp.Value = ClickerUtility.ExpForLevel(3) - 1;
        Program.Run("tap");
        Assert.Equal(4UL, GameData.Levels.CurrentLevel.Value);
        Assert.Equal(1f, play.btn_Upgrades.ButtonIcon.color.r);
        Assert.Equal("Upgrades\nUnlocked!", play.InfoBubble.lbl_BubbleText.text);

        // no blocks, gems for offline production: an upgrade and no generator is affordable
        GameData.UnitsOfProduct.Value = 0;
        GameData.IAPCurrency.Value = 1000;
        // The badges update on later frames, so time is advanced before reading them.
        Program.Wait(0.1f);
        Assert.Equal("1", play.btn_Upgrades.AlertText.text);
        Assert.False(play.btn_Shop.AlertSprite.gameObject.activeSelf);
        // exactly the cheapest generator's price and no gems: the reverse
        GameData.IAPCurrency.Value = 0;
        // Blocks equal to generator 0's price exactly: an item that is just affordable still
        // counts.
        GameData.UnitsOfProduct.Value = ClickGameManager.Instance.GetGeneratorCost(0);
        Program.Wait(0.1f);
        Assert.Equal("1", play.btn_Shop.AlertText.text);
        Assert.False(play.btn_Upgrades.AlertSprite.gameObject.activeSelf);
    }

    [Fact]
    public void InterstitialScreen_EveryEighthReturnToPlayShowsAnAdvert_ThenPlay()
    {
        string prefs = HostProcess.Prefs("player_level s 1");
        // Seven round trips, each opening the shop and escaping back to play, run before the first
        // dump. screens[0] is the text before that dump, so screens[1] is the dump itself,
        // expected to be the advert screen, and screens[2], four seconds later, is play again.
        var lines = Enumerable.Repeat(new[] { "click btn_Shop/ButtonScript", "wait 0.5", "key Escape", "wait 0.5" }, 7)
            .SelectMany(l => l).Concat(new[] { "screen", "wait 4", "screen" }).ToArray();

        string output = HostProcess.Run(prefs, lines);

        string[] screens = output.Split("== screen: ");
        Assert.StartsWith("Chartboost", screens[1]);
        Assert.Contains("Loading a short advert.", screens[1]);
        Assert.Contains("interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID: opened", output);
        Assert.StartsWith("Play\n", screens[2]);
    }

    [Fact]
    public void Banner_LoadedBannerLiftsBottomButtons_HoldingBChangesTheHeight()
    {
        InProcessGame.Start();
        MenuPlay play = InProcessGame.Menus.PlayMenu;
        Transform buttons = play.BottomButtonParent.transform;

        // a 50 dp banner on the stand-in's 1920 px, 480 dpi screen lifts them 1.0 above 0.92
        Assert.Equal(50, play.PlayScreenBannerHeightDP);
        Assert.Equal(1.92f, buttons.localPosition.y, 3);

        // The seed makes the height chosen by holding B the same on every run.
        UnityEngine.Random.InitState(3);
        Program.Run("hold B 1");
        Program.Wait(0.5f);

        Assert.NotEqual(50, play.PlayScreenBannerHeightDP);
        // 1.0 for 50 dp is 0.02 per dp, the rule this check applies to the new height.
        Assert.Equal(0.92f + play.PlayScreenBannerHeightDP * 0.02f, buttons.localPosition.y, 3);
    }

    [Fact]
    public void SlidePanel_ShopButtonOpensItsPanel_BackButtonOrEscapeClosesIt()
    {
        InProcessGame.Start();
        GameObject panel = ShopButton.Instance.shopPanel;

        Assert.True(Program.Click("ShopButton"));
        Program.Wait(0.5f);
        Assert.True(panel.activeSelf);
        Assert.True(Program.Click("shopPanel/BackButton"));
        Program.Wait(0.5f);
        Assert.False(panel.activeSelf);

        Assert.True(Program.Click("ShopButton"));
        Program.Wait(0.5f);
        Assert.True(panel.activeSelf);
        Program.Run("key Escape");
        Program.Wait(0.5f);
        Assert.False(panel.activeSelf);
        // SceneBuilder.Block is hidden while the panel is open and shown again once it closes.
        Assert.True(SceneBuilder.Block.activeSelf);

        // a tap while the quit dialog is open does nothing, and the next one opens the panel
        Program.Run("key Escape");
        // This click lands while the quit dialog is open and must not open the panel; btn_No then
        // closes the dialog.
        Assert.True(Program.Click("ShopButton"));
        Assert.True(Program.Click("btn_No"));
        Assert.True(Program.Click("ShopButton"));
        Program.Wait(0.5f);
        Assert.True(panel.activeSelf);
        Assert.False(SceneBuilder.Block.activeSelf);
    }

    [Fact]
    public void DynamicAdPanel_PushedItSlidesIn_BackSlidesItOutAndPops()
    {
        InProcessGame.Start();
        MenuDynamicAd panel = InProcessGame.Menus.DynamicAdMenu;
        // Starting the panel at x = -20 makes both slides measurable.
        panel.PanelParent.transform.localPosition = new Vector3(-20, 0, 0);

        InProcessGame.Menus.PushMenu(panel);
        Program.Wait(0.5f);
        Assert.Same(panel, InProcessGame.Menus.TopMenu);
        Assert.True(panel.IsShowing());
        Assert.Equal(0f, panel.PanelParent.transform.localPosition.x, 3);

        // a second Back during the slide out is ignored
        Program.Run("key Escape");
        Program.Run("key Escape");
        Program.Wait(0.5f);
        // After one slide out the panel is back at -20 and not showing. OnPlay confirms the
        // ignored second Back did not pop a further menu.
        Assert.Equal(-20f, panel.PanelParent.transform.localPosition.x, 3);
        Assert.False(panel.IsShowing());
        Assert.True(InProcessGame.OnPlay());
    }

    /// <summary>
    /// Shop and Get More open from stored level 1 (shown 2), and Customise from 9 (shown 10). A
    /// null bubble means the menu must open.
    /// </summary>
    [Theory]
    [InlineData("btn_Shop", 0UL, "Level 2 required")]
    [InlineData("btn_GetMore", 0UL, "Level 2 required")]
    [InlineData("btn_GetMore", 1UL, null)]
    [InlineData("btn_Customise", 8UL, "Level 10 required")]
    [InlineData("btn_Customise", 9UL, null)]
    public void PlayButton_GreyAndRefusedBelowItsLevel_OpensFromIt(string button, ulong level, string bubble)
    {
        InProcessGame.Start();
        MenuPlay play = InProcessGame.Menus.PlayMenu;
        GameData.Levels.CurrentLevel.Value = level;
        Program.Wait(0.1f);

        // Reflection reads the MenuPlay field whose name is the button string, so each row's name
        // must match a public field.
        var parts = (UIPlayScreenButton)typeof(MenuPlay).GetField(button).GetValue(play);
        Assert.Equal(bubble == null ? 1f : 0.5f, parts.ButtonIcon.color.r);
        InProcessGame.Open(button);

        Assert.Equal(bubble == null, InProcessGame.Menus.TopMenu != play);
        if (bubble != null)
        {
            Assert.Equal(bubble, play.InfoBubble.lbl_BubbleText.text);
        }
    }
}
