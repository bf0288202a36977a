/*
 * Drives the game scene's controller through whole levels. Each test seeds saved prefs, starts a
 * level through the shared Play helper, calls the controller's button and event methods, and steps
 * the simulated clock with Player.Run and Player.Frame. Assertions read the shared Communicator
 * state, saved prefs, on-screen text and printed output. A change to scoring, timing, ads or save
 * keys in the game code therefore shows up here as a changed number or string.
 */
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
    [Fact]
    public void LevelStartsWithTheChosenGunAtTheLevelsPlace()
    {
        // The vehicle and bloom choices are written before the scene loads, so the level setup
        // already finds them at start.
        Set("selectedVehicleId", 2);
        Set("isBloom", 1);
        Play(3);
        Assert.Equal((false, true), (Game.vehicles[0].activeSelf, Game.vehicles[2].activeSelf));
        Assert.Equal(Game.startPositions[3].position, Game.player.transform.position);
        Assert.True(Game.startPositions[3].parent.gameObject.activeSelf);
        // The timer text reads one second less than the 135-second level time after the frames
        // Play has run.
        Assert.Equal((135f, true, true), (Stats.levelTime, Game.bloomScript.enabled, Game.bloomToggle.isOn));
        Assert.Equal(("80", "5", "134"), (Text("Bullets"), Text("Clip"), Text("TimeLeft")));
        Assert.False(Game.GetComponent<FreeModeScript>().enabled);
        // Level 99 enables the free-mode script, which level 3 left disabled.
        Play(99);
        Assert.True(Game.GetComponent<FreeModeScript>().enabled);
    }

    [Fact]
    public void HudShowsHealthAmmoAndTheTimeRunsOut()
    {
        Play(0);
        // Health 40 and ten bullets are low enough that one frame turns on the health button and
        // the low-ammo text and tints the damage overlay.
        Stats.targetHealth = 40;
        Stats.totalBullets = 10;
        Player.Frame();
        Assert.Equal((40f, true, true), (Game.healthBar.value, Game.healthButton.enabled, Game.lowAmmoText.activeSelf));
        Assert.True(Game.damageOverlay.color.a > 0);
        // Level 0 lasts 90 seconds in all. After 89 seconds it is still running, and the next
        // second completes it with game state 2 and hides the player.
        Player.Run(89);
        Assert.False(Game.levelCompletePanel.activeSelf);
        Player.Run(1);
        Assert.Equal((2, true, false), (Stats.gameState, Game.levelCompletePanel.activeSelf, Game.player.activeSelf));
    }

    [Fact]
    public void HealthAtZeroFailsTheLevelOnce()
    {
        Play(0);
        Stats.targetHealth = 0;
        Player.Run(1);
        Assert.Equal((3, true), (Stats.gameState, Game.levelFailedPanel.activeSelf));
        // totalCash started at zero, so matching the failure panel's bonus shows the bonus was
        // added a single time.
        Assert.Equal(int.Parse(Game.cashBonushText_GameOver.text), Pref("totalCash"));
    }

    [Fact]
    public void FinishingALevelPaysUnlocksTheNextAndShowsTheAd()
    {
        Set("LevelIdInArray", 2);
        Play(1);
        Stats.totalHeadshots = 2;
        Stats.totalKills = 3;
        Game.FinishLineCrossed();
        Assert.Equal((false, true), (Game.HUD.activeSelf, Game.finishLineParticles.activeSelf));
        // The payout and the panel arrive after a delay that 3.1 simulated seconds get past.
        Player.Run(3.1f);
        int first = Pref("totalCash");
        // The level pays 400, plus 20 for the two headshots and 15 for the three kills, plus the
        // whole seconds elapsed since the level started.
        Assert.Equal(400 + 20 + 15 + (int)(Stats.startTime + Stats.levelTime - Game.timeRemainingValue), first);
        Assert.Equal((first.ToString(), 1, 1), (Game.cashBonusText.text, Pref("LevelComplete12"), Pref("Unlocked22")));
        Assert.True(Game.levelCompletePanel.activeSelf && Game.money2xButton.activeSelf);
        Assert.Equal(100, Social.progress["YOUR_ACHIEVEMENT_ID_FIRST_LEVEL"]);
        Player.Run(1);
        // One more second shows the level-complete interstitial once and leaves time stopped at
        // timeScale 0.
        Assert.Equal((1, 0f), (Printed("Chartboost interstitial at Level Complete shown"), Time.timeScale));
        Game.ShowLevelCompletePanel();
        // A second call pays again, and this time the amount is 200 less than the first payout.
        Assert.Equal(first - 200, Pref("totalCash") - first);
    }

    [Fact]
    public void FailingALevelPaysTheBonusAndOffersToContinue()
    {
        Set("Headshots", 4);
        Play(0);
        Stats.totalKills = 1;
        Game.ShowLevelFailedPanel();
        // Failing pays 50, plus 5 for the single kill, plus the elapsed seconds. The Headshots
        // pref adds nothing here, but it is posted to the headshots leaderboard.
        Assert.Equal(50 + 5 + (int)(Stats.startTime + Stats.levelTime - Game.timeRemainingValue), Pref("totalCash"));
        Assert.Equal((3, 0f, false), (Stats.gameState, Time.timeScale, Game.HUD.activeSelf));
        Assert.True(Game.levelFailedPanel.activeSelf && Game.continueButton.activeSelf);
        Assert.Equal(4, Social.scores["YOUR_LEADERBOARD_ID_HEADSHOTS"]);
        Player.Frame();
        Assert.Equal(1, Printed("Chartboost interstitial at Game Over shown"));
    }

    [Fact]
    public void ReviveAndDoubleCashTakeGemsOrAVideo()
    {
        // Three gems are saved, and one is left after the revive, so a gem revive costs two.
        Set("Gems", 3);
        Play(0);
        Player.Run(5);
        int failed = int.Parse(Text("TimeLeft"));
        Game.ShowLevelFailedPanel();
        Game.ContinueUsingGemPressed();
        Player.Frame();
        // Health comes back at 130, and totalCash is back to 0, so the bonus paid by the failure
        // panel does not survive a revive.
        Assert.Equal((1, 0, 130), (Pref("Gems"), Pref("totalCash"), Stats.targetHealth));
        Assert.True(Game.HUD.activeSelf && !Game.levelFailedPanel.activeSelf && !Game.pausePanel.activeSelf && Game.actionCamera.activeSelf);
        Assert.Equal(100, Social.progress["YOUR_ACHIEVEMENT_ID_REVIVE"]);
        // The timer resumes where it stopped, allowing one second of rounding. Two more seconds
        // then lower it by one to three.
        Assert.InRange(int.Parse(Text("TimeLeft")), failed - 1, failed);
        Player.Run(2);
        Assert.InRange(int.Parse(Text("TimeLeft")), failed - 3, failed - 1);
        failed = int.Parse(Text("TimeLeft"));
        Game.ShowLevelFailedPanel();
        // The rewarded-video path gives the same health and cash result and resumes the timer the
        // same way.
        Game.ContinueUsingRewardedVideoPressed();
        Player.Frame();
        Assert.Equal((0, 130), (Pref("totalCash"), Stats.targetHealth));
        Assert.True(!Game.pausePanel.activeSelf && Game.actionCamera.activeSelf);
        Assert.InRange(int.Parse(Text("TimeLeft")), failed - 1, failed);
        Player.Run(2);
        Assert.InRange(int.Parse(Text("TimeLeft")), failed - 3, failed - 1);
        Game.ShowLevelCompletePanel();
        int cash = Pref("totalCash");
        // With argument 3 the finished video doubles totalCash, for example 300 becomes 600. It
        // also updates the panel text and hides the 2x button.
        Game.ShowRewardedVidelAd(3);
        Player.Frame();
        Assert.Equal((2 * cash, (2 * cash).ToString(), false), (Pref("totalCash"), Game.cashBonusText.text, Game.money2xButton.activeSelf));
    }

    [Fact]
    public void NoGemsOpensTheVideoPanel()
    {
        // One gem is below the two a revive costs, so the gem is kept, the video panel opens
        // instead and the level stays failed in state 3.
        Set("Gems", 1);
        Play(0);
        Game.ShowLevelFailedPanel();
        Game.ContinueUsingGemPressed();
        Assert.Equal((1, true, 3), (Pref("Gems"), Game.continueUsingVideoPanel.activeSelf, Stats.gameState));
    }

    [Fact]
    public void PauseResumeAndTheWaysOut()
    {
        // Pausing posts this saved kills pref of 7 to the kills leaderboard.
        Set("kills", 7);
        Play(0);
        Game.PauseButtonPressed();
        Assert.Equal((1, 0f, true, false), (Stats.gameState, Time.timeScale, Game.pausePanel.activeSelf, Game.actionCamera.activeSelf));
        Assert.Equal(7, Social.scores["YOUR_LEADERBOARD_ID_KILLS"]);
        Game.ResumeButtonPressed();
        Assert.Equal((0, 1f, false), (Stats.gameState, Time.timeScale, Game.pausePanel.activeSelf));
        Game.RestartButtonPressed();
        Player.Frame();
        // Restart reloads scene 2. Next level moves to scene 3 with LevelIdInArray raised from 0
        // to 1 while currentLevel reads 0. Home returns to scene 1.
        Assert.Equal(2, Application.loadedLevel);
        Game.NextLevelPressed();
        Player.Frame();
        Assert.Equal((3, 1, 0), (Application.loadedLevel, Pref("LevelIdInArray"), Pref("currentLevel")));
        Game.HomeButtonPressed();
        Player.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void GameShopSellsAndHealthPackHeals()
    {
        // 390 cash buys exactly one bullet pack of type 1 and one health pack of type 2.
        // Afterwards cash is 0, bullets rise from 80 to 100 and health packs read 4.
        Set("totalCash", 390);
        Set("HealthPacks", 1);
        Play(0);
        Game.UseHealthPack();
        Assert.True(Game.shopPanel.activeSelf && Game.pausePanel.activeSelf);
        Game.PurchaseBulletPackWithCoins(1);
        Game.PurchaseHealthPackWithCoins(2);
        Assert.Equal((0, 100, 4, "0"), (Pref("totalCash"), Stats.totalBullets, Pref("HealthPacks"), Text("ShopCash")));
        Stats.targetHealth = 30;
        // At 30 health a pack heals to 100, and the count drops from 4 to 3 on both the pref and
        // the HUD.
        Game.UseHealthPack();
        Assert.Equal((100, 3, "3"), (Stats.targetHealth, Pref("HealthPacks"), Text("HealthPacks")));
        Assert.Equal(100, Social.progress["YOUR_ACHIEVEMENT_ID_USE_HEALTHPACK"]);
    }

    [Fact]
    public void GameSettingsAreSavedAndApplied()
    {
        Play(0);
        Game.musicToggle.isOn = false;
        Game.SetMusic();
        Game.shadowsToggle.isOn = true;
        Game.SetShadows();
        Game.bloomToggle.isOn = true;
        Game.SetBloom();
        Game.senstivitySlider.value = 6;
        Game.SenstivitySliderValueChanged();
        Game.TiltControls();
        Assert.Equal((0f, false, true, 6f), (Game.music.volume, Game.shadowProjector.activeSelf, Game.bloomScript.enabled, Stats.senstivityValue));
        Assert.Equal((0, 1, 1, 1), (Pref("isMusicOn"), Pref("isShadow"), Pref("isBloom"), Pref("ControlType")));
    }

    [Fact]
    public void HitsAreCountedAndClawMarksFade()
    {
        Play(0);
        // One headshot and one body shot each add one to their prefs. The 50-headshot achievement
        // then reports 2, that is one of fifty.
        Game.AnnounceHeadShot();
        Game.BodyShot();
        Assert.Equal((1, 1, 1), (Pref("Headshots"), Pref("kills"), Printed("plays headshot")));
        Assert.True(Game.headshotsTextOnHUD.GetComponent<Animation>().isPlaying);
        Assert.Equal((100, 2), (Social.progress["YOUR_ACHIEVEMENT_ID_FIRST_KILL"], Social.progress["YOUR_ACHIEVEMENT_ID_HEADSHOTS_50"]));
        // The first overlay is still in use after a frame, so the second hit shows another overlay
        // at full alpha. After 1.5 seconds the first overlay can be used again.
        Game.Hit();
        Player.Frame();
        Game.Hit();
        Assert.Equal((false, 1f), (Game.clawOverlays[0].canBeUsed, Game.clawOverlays[1].GetComponent<UnityEngine.UI.Image>().color.a));
        Player.Run(1.5f);
        Assert.True(Game.clawOverlays[0].canBeUsed);
    }

    [Fact]
    public void TouchesAimAndButtonsShootJumpAndZoom()
    {
        Play(0);
        var player = Game.player.transform;
        var input = player.GetComponent<FPSInputControllerMobile>();
        var facing = player.rotation;
        // These two moved touches differ only in their second value. With 1000 the rotation is
        // unchanged, and with 100 it turns the player.
        Player.Touch(TouchPhase.Moved, 1000, 100);
        Assert.Equal(facing, player.rotation);
        Player.Touch(TouchPhase.Moved, 100, 100);
        Assert.NotEqual(facing, player.rotation);
        input.Shoot();
        // One shot takes a round from the clip of 5 and one from the 80 in reserve, and the
        // reserve is saved.
        Assert.Equal((4, 79, 79), (Stats.currentClipCount, Stats.totalBullets, Pref("TotalBullets")));
        input.Jump();
        Player.Run(0.2f);
        Assert.True(player.position.y > 0);
        Player.Run(1);
        Assert.Equal(0, player.position.y);
        // Zooming swaps the gun camera for the scope, and slider value 1 gives a field of view of
        // 40. Zooming out restores 60.
        input.ZoomToggle();
        input.FOVSlider.value = 1;
        Player.Frame();
        Assert.Equal((false, true, 40f), (input.gunCamera.enabled, input.sniperScope.activeSelf, input.fpsCamera.fieldOfView));
        input.ZoomToggle();
        Assert.Equal(60, input.fpsCamera.fieldOfView);
        // With the gun camera disabled and its field set to null, touch aiming must still turn the
        // player.
        input.gunCamera.gameObject.SetActive(false);
        input.gunCamera = null;
        facing = player.rotation;
        Player.Touch(TouchPhase.Moved, 50, 100);
        Assert.NotEqual(facing, player.rotation);
    }

    [Fact]
    public void AdsManagerShowsInOrder()
    {
        Load(0);
        Player.Frame();
        var ads = Find<AllAdsIntegrations>("AdsObject");
        Assert.True(ads.HasSRewardedVideo());
        // The whole transcript must appear exactly once, so an added, dropped or reordered message
        // from these five calls fails the test. It includes an AdMob interstitial with its three
        // events and a later AdMob call that finds no ad loaded.
        ads.ShowAdsOnPauseGame();
        ads.ShowAdsOnPauseGame();
        ads.ShowChartboostGameOverAd();
        ads.ShowAdmobAd();
        ads.Show_More_Apps();
        Assert.Equal(1, Printed("Chartboost interstitial at Pause shown\nShow Ads on Pause\nShow Admob Interstitial \n"
            + "AdMob InterstitialAd YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown\nHandleInterstitialOpened event received\n"
            + "HandleInterstitialClosing event received\nHandleInterstitialClosed event received\nShow chartboost gameover ad\n"
            + "Chartboost interstitial at Game Over shown\nShow admob ad\nAdMob InterstitialAd YOUR_ADMOB_INTERSTITIAL_UNIT_ID not loaded\n"
            + "Show More Aps\nOpenURL https://play.google.com/store/apps/developer?id=Example+Studio"));
    }

    [Fact]
    public void BulletsBoughtAfterRunningDryCanBeFired()
    {
        Set("totalCash", 100);
        Play(0);
        var input = Game.player.GetComponent<FPSInputControllerMobile>();
        while (Stats.totalBullets > 0) input.Shoot();
        Game.PurchaseBulletPackWithCoins(1);
        input.Shoot();
        Assert.Equal((4, 19), (Stats.currentClipCount, Stats.totalBullets));
    }

    [Fact]
    public void NextAfterTheLastLevelReplaysIt()
    {
        Set("LevelIdInArray", 27);
        // Level 13 in scene 3 with LevelIdInArray 27: next level reloads scene 3 and keeps both
        // values.
        Play(13, 3);
        Game.ShowLevelCompletePanel();
        Game.NextLevelPressed();
        Player.Frame();
        Player.Frame();
        Assert.Equal((3, 13, 27), (Application.loadedLevel, Pref("currentLevel"), Pref("LevelIdInArray")));
        int cash = Pref("totalCash");
        Game.ShowLevelCompletePanel();
        // A repeat completion here pays 200 plus the elapsed seconds, since no kills or headshots
        // were counted.
        Assert.Equal(200 + (int)(Stats.startTime + Stats.levelTime - Game.timeRemainingValue), Pref("totalCash") - cash);
    }
}
