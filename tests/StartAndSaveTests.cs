/*
 * Runs the game as a separate host on a prefs file written by HostProcess.Prefs, sends it
 * commands, and checks its printed output and the prefs it saves. The tests cover loading at
 * start, the Back key and quit dialog, and the offline award on the next start. The offline test
 * runs the host twice on one file, so the second start sees the close time the first run saved on
 * quit.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// Jobs 1, 12 and 13: the start, Back, and saving with offline production.
/// </summary>
public class StartAndSaveTests
{
    [Fact]
    public void Start_LoadsSavedProgress_SchedulesTwoReminders_ShowsPlayHud()
    {
        // two Stone Picks (1/s each) with their first upgrade (x2)
        string prefs = HostProcess.Prefs("blocks s 500", "gems s 7", "player_level s 3", "generator_count_1 i 2", "upgrade_count_2 i 1");

        // Two Stone Picks at 1 block/s each, doubled by the upgrade, make 4 blocks/s. So 500
        // becomes about 540 after ten seconds, hence the range 536 to 544.
        string output = HostProcess.Run(prefs, "screen", "wait 10", "screen");

        // The text before the last dump is the state right after start.
        string started = output.Substring(0, output.LastIndexOf("== screen"));
        Assert.Contains("[notification] #1 at", started);
        Assert.Contains("[notification] #2 at", started);
        Assert.Contains("== screen: Play", started);
        Assert.Equal("500", HostProcess.Label(started, "Main/lbl_Blocks"));
        Assert.Equal("7", HostProcess.Label(started, "Main/lbl_Gems"));
        Assert.Equal("Level 4", HostProcess.Label(started, "Main/lbl_Level"));
        Assert.InRange(HostProcess.Number(output, "Main/lbl_Blocks"), 536UL, 544UL);
    }

    [Fact]
    public void Back_EscapeLeavesAScreen_OnPlayAsksToQuit_YesQuits()
    {
        string prefs = HostProcess.Prefs("player_level s 1");

        string output = HostProcess.Run(prefs, "click btn_Shop/ButtonScript", "wait 1", "key Escape", "wait 1", "screen",
            "key Escape", "screen", "click btn_Yes", "screen");

        string[] screens = output.Split("== screen: ");
        // There are three screen commands but only two dumps, hence three parts: btn_Yes quit the
        // host before the last screen command ran.
        Assert.Equal(3, screens.Length);
        Assert.StartsWith("Play\n", screens[1]);
        Assert.Contains("btn_Shop/ButtonScript", screens[1]);
        Assert.StartsWith("Play (dialog open)", screens[2]);
        Assert.Contains("Are you sure you want to quit?", screens[2]);
        // Quitting saved the close time to the prefs file.
        Assert.Contains("user_time_closed", File.ReadAllText(prefs));
    }

    [Fact]
    public void Quit_SavesProgress_NextStartAwardsOfflineShareCappedAt12Hours()
    {
        // one Stone Pick (1 block/s), 25% offline production, closed 20 hours ago
        string prefs = HostProcess.Prefs("generator_count_1 i 1", "user_offline_level i 5", "user_offline_percent i 25",
            "user_time_closed s " + DateTime.Now.AddHours(-20).Ticks);

        // Twelve hours (43,200 s) at a quarter of 1 block/s gives the 10,800 the first start must
        // award; 20 hours away is past that cap.
        string first = HostProcess.Run(prefs, "screen", "quit");
        // The close time saved on quit is read back as ticks, so the second run's award can be
        // bounded by the real time elapsed since then.
        DateTime closed = new DateTime(long.Parse(HostProcess.Saved(prefs, "user_time_closed")));
        DateTime started = DateTime.Now;
        string second = HostProcess.Run(prefs, "screen");

        Assert.Contains("Welcome Back! You earned 10,800 blocks while offline.", first);
        Assert.Equal(10800UL, HostProcess.Number(first, "Main/lbl_Blocks"));
        // The quit schedules the second reminder after the first run's last dump.
        Assert.Contains("[notification] #2 at", first.Substring(first.LastIndexOf("== screen")));
        Assert.Contains("Your offline production has ended", first);
        // The second start comes seconds after the first quit, too soon for the Welcome Back
        // message.
        Assert.DoesNotContain("Welcome Back!", second);
        // the saved blocks, and a quarter of the seconds since the saved close time
        Assert.InRange(HostProcess.Number(second, "Main/lbl_Blocks"), 10800 + (ulong)(started - closed).TotalSeconds / 4,
            10800 + (ulong)(DateTime.Now - closed).TotalSeconds / 4);
    }
}
