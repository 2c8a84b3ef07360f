using System;
using System.Globalization;
using System.IO;
using ClickerEngine;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The game's state is static, as in one run of the game: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one game of this test process, started once on a temp prefs file; each test starts from
/// its quiet play screen and sets the state it needs.
/// </summary>
internal static class InProcessGame
{
    private static bool s_Started;

    public static MenuManager Menus
    {
        get { return MenuManager.Instance; }
    }

    public static void Start()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (!s_Started)
        {
            s_Started = true;
            PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "clicker-tests-" + Guid.NewGuid().ToString("N") + ".txt");
            Program.Start();
            Program.Wait(0.5f);
        }
        AdServiceStandIn.Fill = true;
        GameData.HasBlockDoubler = false;
        SaveData.IAPS.HasCoinDoubler = false;
        GameData.Levels.CurrentLevel.Value = 9;
        GameData.Levels.CurrentExp.Value = 0;
        // a spend at the rating threshold would open the rate dialog in the middle of a test
        PlayerPrefs.SetInt("UserRateStatus", (int)UserRateStatus.Rated);
        ShopButton.Instance.Hide();
        Assert.True(OnPlay(true), "the game did not come back to the play screen");
    }

    /// <summary>
    /// Waits out the advert every 8th return to play shows; with force, also closes a dialog
    /// and backs out of screens. True when the play screen is on top.
    /// </summary>
    public static bool OnPlay(bool force = false)
    {
        for (int i = 0; i < 40; i++)
        {
            if (force && QuatenixMsgBox.IsShowingDialog())
            {
                QuatenixMsgBox.Instance.DialogParent.SetActive(false);
            }
            else if (Menus.TopMenu == Menus.PlayMenu)
            {
                return true;
            }
            else if (force)
            {
                Menus.TopMenu.OnBackButtonPressed();
            }
            else if (Menus.TopMenu != Menus.ChartboostMenu)
            {
                return false;
            }
            Program.Wait(0.5f);
        }
        return false;
    }

    /// <summary>
    /// Clicks a play-screen button and lets its screen slide in.
    /// </summary>
    public static void Open(string button)
    {
        Assert.True(Program.Click(button + "/ButtonScript"));
        Program.Wait(0.5f);
    }

    /// <summary>
    /// What the host's "screen" line prints.
    /// </summary>
    public static string Screen()
    {
        return Printed(Program.PrintScreen);
    }

    /// <summary>
    /// What the game prints (its log lines) while the action runs.
    /// </summary>
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return text.ToString();
    }
}
