/*
 * Checks free mode's ad countdown, ad caching at free-mode start, kill-achievement progress and
 * the daily prize wheel's wait. Each test seeds saved prefs, loads scenes through the shared Play
 * and Load helpers and advances the simulated clock. SpunAt writes a last-spin time into prefs,
 * and the menu tests call it as well.
 */
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class FaultTests : GameTest
{
    [Fact]
    public void FreeModeCountsDownAndShowsAnAd()
    {
        // Level 99 turns on free mode, and 185.5 simulated seconds bring its countdown text to
        // zero.
        Play(99);
        Player.Run(185.5f);
        Assert.Equal("Ad in ... 0", Text("AdNotificationText"));
        // An empty pattern is used only to clear the captured output, so the counts that follow
        // see nothing older.
        Printed("");
        Player.Run(1);
        Assert.False(Game.GetComponent<FreeModeScript>().adNotificationText.gameObject.activeInHierarchy);
        Assert.Equal(1, Printed("Chartboost rewarded video at Achievements shown"));
        Game.PauseButtonPressed();
        Assert.Equal(1, Printed("Chartboost interstitial at Pause shown"));
    }

    [Fact]
    public void FreeModeCachesAdsWhenItStarts()
    {
        Load(0);
        Set("currentLevel", 99);
        Printed("");
        Load(2);
        Player.Frame();
        Assert.Equal(2, Printed("Cache All Ads"));
    }

    [Fact]
    public void KillAchievementProgressCountsBeforeTheMilestone()
    {
        Play(0);
        for (int i = 0; i < 10; i++) Game.BodyShot();
        // Ten kills against the 25-kill achievement should report 40, checked to three decimal
        // places.
        Assert.Equal(40, Social.progress["YOUR_ACHIEVEMENT_ID_KILLS_25"], 3);
    }

    [Fact]
    public void DailyWheelOpensOnlyWhenTheWaitIsOver()
    {
        StartMenu();
        while (DateTime.Now.Millisecond > 500) Thread.Sleep(10);
        SpunAt(DateTime.Now.AddHours(-1));
        Player.Frame();
        Assert.Equal(0, Pref("CanSpin"));
        SpunAt(DateTime.Now.AddHours(-25));
        Player.Frame();
        Assert.Equal(1, Pref("CanSpin"));
        Assert.Equal("00:00:00", Text("PrizeWheelTime"));
    }

    /// <summary>The prize wheel's part: saves when the last spin was and forbids the next.</summary>
    internal static void SpunAt(DateTime time)
    {
        Set("LastOpened_Year", time.Year);
        Set("LastOpened_Month", time.Month);
        Set("LastOpened_Day", time.Day);
        Set("LastOpened_Hours", time.Hour);
        Set("LastOpened_Minutes", time.Minute);
        Set("LastOpened_Seconds", time.Second);
        Set("CanSpin", 0);
    }
}
