using ClickerEngine;
using GoogleMobileAds.Api;
using Xunit;

/// <summary>
/// The ad failure paths.
/// </summary>
public class AdRuleTests
{
    [Fact]
    public void VideoThatFailsToLoad_SaysSo_CreditsNothing()
    {
        InProcessGame.Start();
        InProcessGame.Open("btn_GetMore");
        GameData.IAPCurrency.Value = 5;
        AdServiceStandIn.Fill = false;

        Assert.True(Program.Click("Video Reward/btn_Buy"));
        Program.Wait(0.2f);

        Assert.Equal("Sorry! The video failed to load.", QuatenixMsgBox.Instance.lbl_Message.text);
        Assert.True(QuatenixMsgBox.IsShowingDialog());
        Assert.Equal(5UL, GameData.IAPCurrency.Value);
    }

    [Fact]
    public void InterstitialThatFailsToLoad_ReturnsToPlayAtOnce()
    {
        InProcessGame.Start();
        // An earlier advert screen's 8-second fallback can pop a later one before it shows,
        // leaving its advert loaded: wait the fallbacks out, then let one screen show that advert.
        Program.Wait(11f);
        InProcessGame.Menus.PushMenu(InProcessGame.Menus.ChartboostMenu);
        Assert.True(InProcessGame.OnPlay());
        AdServiceStandIn.Fill = false;

        InProcessGame.Menus.PushMenu(InProcessGame.Menus.ChartboostMenu);
        Program.Wait(1f);

        Assert.Same(InProcessGame.Menus.PlayMenu, InProcessGame.Menus.TopMenu);
    }
}
