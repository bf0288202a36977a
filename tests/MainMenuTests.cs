/*
 * Exercises the main menu controller after the launcher has run. The tests cover restored settings
 * and totals, browsing and buying guns, level selection, the coin shop, rewarded videos, ad
 * caching by purchase state, social links, Play Games buttons, the daily prize wheel, help and
 * rating, and purchase callbacks. Each test seeds prefs, loads scenes 0 and 1 through StartMenu,
 * calls the menu's public methods and checks prefs, on-screen text, shared Communicator flags and
 * printed output.
 */
using System;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void MenuStartRestoresSettingsAndShowsTheSaves()
    {
        Load(0);
        // These prefs are written after the launcher but before the menu loads, so the menu's
        // start reads them.
        Set("isMusicOn", 0);
        Set("isShadow", 1);
        Set("isBloom", 1);
        PlayerPrefs.SetFloat("Senstivity", 5);
        Set("totalCash", 20000);
        Set("Gems", 3);
        Set("isFacebookLiked", 1);
        Set("CanSpin", 0);
        Load(1);
        Assert.Equal((0f, false, true, 5f), (Menu.music.volume, Menu.musicToggleButton.isOn, Menu.bloomToggle.isOn, Menu.senstivitySlider.value));
        Assert.Equal(LightShadows.Hard, Menu.directionalLight.shadows);
        // Bullets shows 80 because the launcher's first start granted them.
        Assert.Equal(("20000", "80", "3"), (Text("Cash"), Text("Bullets"), Text("Gems")));
        Assert.False(Menu.facebookLikeButton.activeSelf);
        Assert.False(Menu.playServicesLoginButton.activeSelf);
        Assert.Equal(100, Social.progress["ACHIEVEMENT_ID_CASH"]);
        Assert.True(Menu.ratePanel.activeSelf);
        Assert.False(Menu.inappObject.activeSelf);
        // The in-app object appears only after a delay that 5.1 seconds get past.
        Player.Run(5.1f);
        Assert.True(Menu.inappObject.activeSelf);
    }

    [Fact]
    public void ArrowsWrapAroundTheGunsAndShowTheirState()
    {
        StartMenu();
        // Gun 1 costs 1500 and is not owned, so the purchase and ad-unlock buttons show and the
        // next button is hidden. Going left twice from 1 wraps past 0 to gun 4.
        Menu.RightArrowPressed();
        Assert.Equal((1, 20f, "1500"), (Menu.currentVehicleId, Menu.zoomSlider.value, Text("GunPrice")));
        Assert.Equal((false, true, true, false), (Menu.vehicles[0].activeSelf, Menu.vehicles[1].activeSelf, Menu.purchaseButton.activeSelf, Menu.nextButtonOnVehicleScreen.activeSelf));
        Assert.True(Menu.unlockWithAds.activeSelf);
        Menu.LeftArrowPressed();
        Menu.LeftArrowPressed();
        Assert.Equal((4, 48f, true), (Menu.currentVehicleId, Menu.zoomSlider.value, Menu.isSemiAutomatic.isOn));
        Assert.False(Menu.unlockWithAds.activeSelf);
    }

    [Fact]
    public void BuyingAGunTakesItsPrice()
    {
        StartMenu();
        Set("totalCash", 2000);
        Menu.RightArrowPressed();
        // 2000 cash less the 1500 price leaves 500, and the gun's owned flag is saved.
        Menu.BuyVehicle();
        Assert.Equal((500, 1, "500"), (Pref("totalCash"), Pref("isVehiclePurchased1"), Text("Cash")));
        Assert.Equal((false, true), (Menu.purchaseButton.activeSelf, Menu.nextButtonOnVehicleScreen.activeSelf));
    }

    [Fact]
    public void TooLittleCashBuysNothing()
    {
        StartMenu();
        Set("totalCash", 450);
        Menu.RightArrowPressed();
        // With 450 cash none of these three buys goes through, so cash, the gun flag, the 80
        // bullets and the zero health packs all stay as they were.
        Menu.BuyVehicle();
        Menu.PurchaseBulletPackWithCoins(3);
        Menu.PurchaseHealthPackWithCoins(3);
        Assert.Equal((450, 0, 80, 0), (Pref("totalCash"), Pref("isVehiclePurchased1"), Pref("TotalBullets"), Pref("HealthPacks")));
    }

    [Fact]
    public void UnlockedLevelLoadsItsSceneAfterASecond()
    {
        StartMenu();
        // With LevelIdInArray 8 and Unlocked43 set, button 104 gives currentLevel 4. Loading waits
        // about a second, so scene 3 appears between 0.9 and 1.1 seconds.
        Menu.SaveLevelIdSequence(8);
        Set("Unlocked43", 1);
        Menu.LevelButtonPressed(104);
        Assert.True(Menu.loadingPanel.activeSelf);
        Assert.Equal((8, 4), (Pref("LevelIdInArray"), Pref("currentLevel")));
        Player.Run(0.9f);
        Assert.Equal(1, Application.loadedLevel);
        Player.Run(0.2f);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void LockedLevelDoesNotLoad()
    {
        StartMenu();
        // With no Unlocked pref set, button 5 opens no loading panel, and the menu is still loaded
        // two seconds later.
        Menu.LevelButtonPressed(5);
        Player.Run(2);
        Assert.False(Menu.loadingPanel.activeSelf);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void CoinShopSellsBulletsAndHealthPacks()
    {
        StartMenu();
        Set("totalCash", 1000);
        Menu.ShowPurchaseUI();
        Assert.Equal("1000", Text("ShopCash"));
        // From 1000 cash, bullet pack 2 and health pack 3 cost 700 in all. They add 50 bullets to
        // the 80 and give five health packs.
        Menu.PurchaseBulletPackWithCoins(2);
        Menu.PurchaseHealthPackWithCoins(3);
        Assert.Equal((300, 130, 5), (Pref("totalCash"), Pref("TotalBullets"), Pref("HealthPacks")));
        Assert.Equal(("300", "5"), (Text("ShopCash"), Text("HealthPacks")));
    }

    [Fact]
    public void MenuSettingsAreSaved()
    {
        StartMenu();
        Menu.musicToggleButton.isOn = false;
        Menu.SetMusic();
        Menu.shadowsToggle.isOn = true;
        Menu.SetShadows();
        Menu.bloomToggle.isOn = true;
        Menu.SetBloom();
        Menu.senstivitySlider.value = 7;
        Menu.SenstivitySliderValueChanged();
        // Sensitivity is saved as a float pref, while the other settings are ints. Control type 2
        // is saved as given.
        Menu.SetControls(2);
        Assert.Equal((0, 1, 1, 2), (Pref("isMusicOn"), Pref("isShadow"), Pref("isBloom"), Pref("ControlType")));
        Assert.Equal((0f, 7f, LightShadows.Hard), (Menu.music.volume, PlayerPrefs.GetFloat("Senstivity"), Menu.directionalLight.shadows));
    }

    [Fact]
    public void RewardedVideoGivesCashAGunOrAGem()
    {
        StartMenu();
        // The video buttons appear after about a second when the launcher ran first. The
        // empty-store test loads the menu alone, and there they stay hidden.
        Player.Run(1.1f);
        Assert.True(Menu.freeCashWithAdsButton.activeSelf && Menu.videoForGemButton.activeSelf);
        // Reward 0 adds 100 cash, reward 1 unlocks the gun on show (gun 1 after the arrow) and
        // reward 4 adds a gem. Reloading the menu and watching again brings cash to 200.
        Menu.ShowRewardedVideoAd(0);
        Player.Frame();
        Assert.Equal(100, Pref("totalCash"));
        Assert.True(Menu.earnedCoinsPopup.activeSelf);
        Menu.RightArrowPressed();
        Menu.ShowRewardedVideoAd(1);
        Player.Frame();
        Assert.Equal(1, Pref("isVehiclePurchased1"));
        Menu.ShowRewardedVideoAd(4);
        Player.Frame();
        Assert.Equal((1, "1"), (Pref("Gems"), Text("Gems")));
        StartMenu();
        Menu.ShowRewardedVideoAd(0);
        Player.Frame();
        Assert.Equal(200, Pref("totalCash"));
    }

    [Fact]
    public void EmptyStoreKeepsTheVideoButtonsHidden()
    {
        Load(1);
        Player.Run(1.1f);
        Assert.False(Menu.freeCashWithAdsButton.activeSelf || Menu.videoForGemButton.activeSelf);
    }

    [Fact]
    public void MenuShowsAdsAndMoreGames()
    {
        StartMenu();
        Printed("");
        Menu.ShowMainMenuAd();
        Menu.ShowMoreGames();
        Menu.CacheAllAds();
        // The three calls must print exactly this sequence once. After caching, an interstitial is
        // ready for the main menu.
        Assert.Equal(1, Printed("Chartboost interstitial at Main Menu shown\nCache All Ads\nShow More Aps\nOpenURL https://play.google.com/store/apps/developer?id=Example+Studio\nCache All Ads"));
        Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenu));
    }

    [Fact]
    public void PurchaseStateChoosesWhatIsCached()
    {
        // With isInappDone 1 the main-menu interstitial is not cached, so the main menu ad goes to
        // Unity Ads instead. With 2, the rewarded video and the pause interstitial are not cached
        // either.
        Set("isInappDone", 1);
        StartMenu();
        Assert.Equal((false, true, true), (Chartboost.hasInterstitial(CBLocation.MainMenu), Chartboost.hasRewardedVideo(CBLocation.Achievements), Chartboost.hasMoreApps(CBLocation.Default)));
        Menu.ShowMainMenuAd();
        Assert.Equal(1, Printed("Unity Ads shows placement 'mainmenudefault'"));
        // Player.Reset lets the launcher and the menu start again under the new purchase state.
        Player.Reset();
        Set("isInappDone", 2);
        StartMenu();
        Assert.False(Chartboost.hasRewardedVideo(CBLocation.Achievements) || Chartboost.hasInterstitial(CBLocation.Pause));
    }

    [Fact]
    public void SocialButtonsOpenThePageAndGiveAGemOnce()
    {
        StartMenu();
        Stats.isInternetWorking = true;
        Menu.LikeUsOnFacebook();
        Assert.Equal(1, Printed("OpenURL fb://page/FACEBOOK_PAGE_ID"));
        Assert.False(Menu.facebookLikeButton.activeSelf);
        Assert.Equal(0, Pref("Gems"));
        // The gem arrives after a one-second delay and only once, and the like button stays hidden
        // when the menu reloads.
        Player.Run(1.1f);
        Assert.Equal(1, Pref("Gems"));
        Assert.True(Menu.earnedGemPopup.activeSelf);
        Load(1);
        Assert.False(Menu.facebookLikeButton.activeSelf);
    }

    [Fact]
    public void NoInternetGivesNoSocialGem()
    {
        StartMenu();
        Stats.isInternetWorking = false;
        // Without internet, neither link opens or gives a gem, and the Twitter button stays
        // visible.
        Menu.FollowUsOnTwitter();
        Menu.SubScribeOnYouTube();
        Player.Run(1.1f);
        Assert.Equal((0, 0), (Pref("Gems"), Printed("OpenURL")));
        Assert.True(Menu.twitterLikeButton.activeSelf);
    }

    [Fact]
    public void PlayGamesButtonsSignInAndOutAndShowTheBoards()
    {
        StartMenu();
        Menu.SettingsButtonPressed();
        Assert.True(Menu.playServicesLogoutButton.activeSelf);
        Menu.PlayServicesLogOutButtonPressed();
        Assert.False(Social.localUser.authenticated);
        Assert.Equal((true, false), (Menu.playServicesLoginButton.activeSelf, Menu.playServicesLogoutButton.activeSelf));
        // Opening the leaderboard while signed out signs back in. The transcript below checks that
        // the posted score of 12 is listed.
        Menu.ShowLeaderboard();
        Assert.True(Social.localUser.authenticated);
        Menu.PlayServicesLoginButtonPressed();
        Assert.False(Menu.playServicesLoginButton.activeSelf);
        GPGSScript.PostScoreToLeaderboard("board", 12);
        Menu.ShowLeaderboard();
        Menu.ShowAchievements();
        GPGSScript.ShowSpecificLeaderboard("board");
        Assert.Equal(1, Printed("Leaderboards: board 12\nAchievements: \nLeaderboard board: 12"));
        GPGSScript.SignOutOfServices();
        Assert.False(GPGSScript.CheckIfLoggedIn());
    }

    [Fact]
    public void DailyPrizeWheelOpensGivesThePrizeAndCountsDown()
    {
        StartMenu();
        Menu.DailyRewardButtonPressed();
        Assert.Equal((true, true, false), (Menu.spinwheelPanel.activeSelf, Menu.spinwheelObjects.activeSelf, Menu.mainmenuPanel_1.activeSelf));
        // Prize value 6 pays two gems and shows the gems icon.
        Stats.prizeValue = 6;
        Menu.GivePrize();
        Assert.Equal((2, "2 X ", "gems"), (Pref("Gems"), Menu.prizeWinText.text, Menu.prizeIconPlaceholder.sprite.name));
        Assert.True(Menu.prizeIconPlaceholder.transform.parent.gameObject.activeSelf);
        // A spin 2.5 hours ago leaves 21.5 hours of the 24-hour wait, so the countdown starts with
        // 21.
        FaultTests.SpunAt(DateTime.Now.AddHours(-2.5));
        Player.Frame();
        Assert.StartsWith("21:", Menu.remainingTimeForPrizewheel.text);
    }

    [Fact]
    public void HelpShowsOnceAndRatingIsRemembered()
    {
        StartMenu();
        Menu.ShowHelpMenu();
        Assert.True(Menu.helpMenu.activeSelf);
        Menu.helpMenu.SetActive(false);
        // The help menu opens only the first time, and the second call leaves it hidden.
        Menu.ShowHelpMenu();
        Assert.False(Menu.helpMenu.activeSelf);
        Menu.NeverRate();
        Assert.Equal(1, Pref("hasRated"));
        Set("hasRated", 0);
        // Both never-rate and opening the store page set hasRated.
        Menu.OpenRateURL();
        Assert.Equal((1, 1), (Pref("hasRated"), Printed("OpenURL https://play.google.com/store/apps/details?id=com.example.game")));
    }

    [Fact]
    public void PurchaseCallbacksGiveCashAndFillThePrices()
    {
        StartMenu();
        // purchase_2 adds 6400 to empty cash and sets isInappDone to 1. Later, purchase_3 in the
        // game scene adds 16000 to that, reaching 22400.
        Menu.OnPurchaseSuccessful(new Sdkbox.Product { id = "purchase_2" });
        Assert.Equal((6400, 1, "6400"), (Pref("totalCash"), Pref("isInappDone"), Text("Cash")));
        Assert.Equal(100, Social.progress["ACHIEVEMENT_ID_PURCHASE"]);
        // The prices fill the price texts in the order of the product list.
        Menu.OnProductListRequestSuccessful(new[] { new Sdkbox.Product { id = "purchase_1", price = "$0.99" }, new Sdkbox.Product { id = "purchase_2", price = "$2.99" } });
        Assert.Equal(("$0.99", "$2.99"), (Menu.inAppProductPrices[0].text, Menu.inAppProductPrices[1].text));
        Menu.OnPurchaseFailed(new Sdkbox.Product { id = "purchase_3" }, "declined");
        Assert.Equal(1, Printed("purchaseFailed : product : purchase_3 : message : declined"));
        Play(0);
        Game.OnPurchaseSuccessful(new Sdkbox.Product { id = "purchase_3" });
        Assert.Equal((22400, "22400"), (Pref("totalCash"), Game.totalCash.text));
        Assert.Equal(100, Social.progress["YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE"]);
    }
}
