using ClickerEngine;
using GoogleMobileAds.Api;
using Xunit;

/// <summary>
/// The dialog's answers, the ad failure paths and the store's unpaid answer.
/// </summary>
public class DialogAndAdRuleTests
{
    [Theory]
    [InlineData(QuatenixMsgBoxType.YES_NO, "btn_Yes", QuatenixMsgBoxResponse.YES)]
    [InlineData(QuatenixMsgBoxType.YES_NO, "btn_No", QuatenixMsgBoxResponse.NO)]
    [InlineData(QuatenixMsgBoxType.OK, "btn_Ok", QuatenixMsgBoxResponse.OK)]
    public void Dialog_ClosesBeforeTheHandlerGetsTheAnswer(QuatenixMsgBoxType type, string button, QuatenixMsgBoxResponse expected)
    {
        InProcessGame.Start();
        QuatenixMsgBoxResponse? answer = null;
        bool openInHandler = true;

        QuatenixMsgBox.Show("Title", "Message", type, response =>
        {
            answer = response;
            openInHandler = QuatenixMsgBox.IsShowingDialog();
        });
        Assert.Equal(type == QuatenixMsgBoxType.YES_NO, QuatenixMsgBox.Instance.btn_Yes.gameObject.activeSelf);
        Assert.True(Program.Click("DialogParent/" + button));

        Assert.Equal(expected, answer);
        Assert.False(openInHandler);
        Assert.False(QuatenixMsgBox.IsShowingDialog());
    }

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

    [Theory]
    [InlineData(0, "blockdoubler")]
    [InlineData(1, "giftpack_a")]
    [InlineData(2, "giftpack_b")]
    [InlineData(3, "giftpack_c")]
    [InlineData(4, "giftpack_d")]
    [InlineData(5, "giftpack_e")]
    [InlineData(6, "gempack_a")]
    [InlineData(7, "gempack_b")]
    [InlineData(8, "gempack_c")]
    public void PackTap_AsksBillingForItsItem_UnpaidAnswerCreditsNothing(int row, string item)
    {
        InProcessGame.Start();
        InProcessGame.Open("btn_GetMore");
        GameData.UnitsOfProduct.Value = 0;
        GameData.IAPCurrency.Value = 0;

        Assert.True(Program.Click(row.ToString("D3") + " IAP Button/btn_Buy"));
        Program.Wait(0.1f);

        Assert.Equal(item, BillingManager.Find().LastRequested.Name);
        Assert.True(GameData.UnitsOfProduct.Value < 100);
        Assert.Equal(0UL, GameData.IAPCurrency.Value);
        Assert.False(GameData.HasBlockDoubler);
    }
}
