/*
 * Covers the launcher scene: first-start prefs and sign-in, moving on to the menu, the saved
 * language and shaped text, click sounds and the periodic internet check. Each test loads scene 0
 * and reads prefs, shared state and printed output.
 */
using UnityEngine;
using Xunit;

public class LauncherTests : GameTest
{
    [Fact]
    public void FirstStartGivesBulletsAndASpinOnceAndSignsIn()
    {
        // The first load grants 80 bullets and a spin. Values changed afterwards survive a second
        // load, so the grant is not repeated.
        Load(0);
        Assert.Equal((80, 1, 1), (Pref("TotalBullets"), Pref("isFirstTime"), Pref("CanSpin")));
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(1, Printed("Play Games platform activated"));
        Set("TotalBullets", 5);
        Set("CanSpin", 0);
        Load(0);
        Assert.Equal((5, 0), (Pref("TotalBullets"), Pref("CanSpin")));
    }

    [Fact]
    public void PlayLoadsTheMainMenu()
    {
        Load(0);
        GameObject.Find("Launcher").SendMessage("PlayButtonPressed");
        Player.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LanguageIsSavedAndShownWithArabicShaped()
    {
        Load(0);
        GameObject.Find("Launcher").SendMessage("SetLanguageId", 14);
        Assert.Equal(14, Pref("SelectedLanguage"));
        var language = Find<LanguageScript>("PlayText");
        language.SetLanguageTextAuto();
        Assert.Equal("\uFEE5\uFEF5\uFE8D \uFE90\uFECC\uFEDF\uFE8D", Text("PlayText"));
        language.SetLanguageText(2);
        Assert.Equal("Spielen", Text("PlayText"));
    }

    [Fact]
    public void ButtonsPlayTheClickSound()
    {
        Load(0);
        Find<LauncherScript>("Launcher").PlaySound();
        Load(1);
        Menu.PlayClickSound();
        // The launcher's sound and the menu's sound each print one click.
        Assert.Equal(2, Printed("plays click"));
    }

    [Fact]
    public void InternetIsCheckedAtStartAndEveryTenSeconds()
    {
        Load(0);
        bool reachable = Application.internetReachability != NetworkReachability.NotReachable;
        Assert.Equal(reachable, Stats.isInternetWorking);
        // The flag is flipped at 3 seconds and still holds at 11. By 13 seconds it has been put
        // back by the next check.
        Player.Run(3);
        Stats.isInternetWorking = !reachable;
        Player.Run(8);
        Assert.Equal(!reachable, Stats.isInternetWorking);
        Player.Run(2);
        Assert.Equal(reachable, Stats.isInternetWorking);
    }
}
