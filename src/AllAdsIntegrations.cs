/*
 * Persistent ad manager that caches and shows interstitial and rewarded ads from Chartboost, Unity
 * Ads and an AdMob interstitial, trying them in a fixed fallback order for each game moment. Menu
 * and gameplay scripts call its Show methods, and FreeModeScript reaches it through SendMessage.
 * Reward callbacks only raise the getCash flag. Update then reads the reason stored in PlayerPrefs
 * under "reasonForAd" and passes it to MainMenuScript in the MainMenu scene, or to GameController
 * in scenes with build index above 1. The static addsready flag tracks whether the AdMob
 * interstitial is loaded, and the AdMob event handlers keep it current.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class AllAdsIntegrations:MonoBehaviour {

    public MainMenuScript mainMenuScriptFile;
    public GameController gameControllerScriptFile;
    /// <summary>
    /// Set by the reward callbacks and cleared by Update once it has handed the reward to the scene
    /// script, so each raised flag is delivered once.
    /// </summary>
    bool getCash;
    int tempCash;
    string tempName;
    bool addcontentvisible;

    BannerView bannerView;
    InterstitialAd interstitial;

	/// <summary>
	/// Static, so it is shared by every instance. It is true only between the AdMob interstitial's
	/// Loaded event and its next Opened, Closing, Closed or FailedToLoad event, and it gates every
	/// fallback to ShowInterstitial.
	/// </summary>
	static bool addsready;
    bool isavailable;
    /// <summary>
    /// ShowInterstitial refuses to show the AdMob ad while this is true.
    /// </summary>
    public static bool isChartboostPlaying;
    static AllAdsIntegrations instance;
    /// <summary>
    /// The object survives scene loads, so one instance keeps the ad caches and the reward
    /// subscription across levels; a copy made by loading its scene again removes itself.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    void OnEnable(){

		// Clearing addsready first makes CacheInterstitialNew request a new AdMob interstitial.
		// The Chartboost reward handler is added here and removed in OnDisable, so the two stay
		// paired across enable and disable cycles.
		addsready = false;
        CacheInterstitialNew();
        Chartboost.cacheMoreApps(CBLocation.Default);
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
        Chartboost.didCompleteRewardedVideo += CallBackRewardVideoForChartboost;
    }
    void Update()
    {
        // The scene scripts are looked up lazily because this object outlives scene loads. A
        // reference to a script from an unloaded scene compares equal to null under Unity's
        // overloaded operator, so it is found again in the new scene. The menu script comes from
        // the main camera; gameplay scripts come from the object named GameController.
        if(Application.loadedLevelName=="MainMenu" && mainMenuScriptFile==null )
        {
			
			mainMenuScriptFile = Camera.main.gameObject.GetComponent<MainMenuScript>();
        }
        else if(Application.loadedLevel>1 && gameControllerScriptFile==null)
        {
           gameControllerScriptFile=GameObject.Find("GameController").GetComponent<GameController>();
        }

        //Get Rewarded Cash
        if (getCash)
        {
            // The reason was written to PlayerPrefs before the ad was shown and is read only now,
            // when a scene script is at hand. If neither branch matches, for example at build
            // index 1 under another scene name, the flag is still cleared and that reward is
            // dropped.
            if (Application.loadedLevelName == "MainMenu")
            {
                mainMenuScriptFile.RewardedVideoAdCallback(PlayerPrefs.GetInt("reasonForAd"));
            }
            else if(Application.loadedLevel>1)
            {
                gameControllerScriptFile.RewardedVideoCallbackWithSuccess(PlayerPrefs.GetInt("reasonForAd"));
            }
            getCash = false;
        }
    }
    

   /// <summary>
   /// Tops up the ad caches, requesting only what each network reports as missing. With isInappDone
   /// at 0, the default, it loads the AdMob interstitial when none is ready, plus every Chartboost
   /// interstitial location, the rewarded videos and More Apps. With 1, only the rewarded videos
   /// and More Apps are cached. Any other value caches nothing. FreeModeScript reaches this private
   /// method through SendMessage.
   /// </summary>
   void CacheInterstitialNew()
    {
        Debug.Log("Cache All Ads");
		if (PlayerPrefs.GetInt("isInappDone", 0) == 0) {
			if(!addsready){
				RequestInterstitial ();
				addsready = false;
			}
            if (!Chartboost.hasInterstitial(CBLocation.MainMenu))
            {
                Chartboost.cacheInterstitial(CBLocation.MainMenu);
            }
            if (!Chartboost.hasInterstitial(CBLocation.GameOver))
            {
                Chartboost.cacheInterstitial(CBLocation.GameOver);
            }
            if (!Chartboost.hasInterstitial(CBLocation.LevelComplete))
            {
                Chartboost.cacheInterstitial(CBLocation.LevelComplete);
            }
            if (!Chartboost.hasInterstitial(CBLocation.Pause))
            {
                Chartboost.cacheInterstitial(CBLocation.Pause);
            }
            if (!Chartboost.hasRewardedVideo(CBLocation.Achievements))
            {
                Chartboost.cacheRewardedVideo(CBLocation.Achievements);
            }
            if (!Chartboost.hasRewardedVideo(CBLocation.LevelComplete))
            {
                Chartboost.cacheRewardedVideo(CBLocation.LevelComplete);
            }
            if (!Chartboost.hasMoreApps(CBLocation.Default))
            {
                Chartboost.cacheMoreApps(CBLocation.Default);
            }
        }
        else if(PlayerPrefs.GetInt("isInappDone",0)==1)
        {
            if (!Chartboost.hasRewardedVideo(CBLocation.Achievements))
            {
                Chartboost.cacheRewardedVideo(CBLocation.Achievements);
            }
            if (!Chartboost.hasRewardedVideo(CBLocation.LevelComplete))
            {
                Chartboost.cacheRewardedVideo(CBLocation.LevelComplete);
            }
            if (!Chartboost.hasMoreApps(CBLocation.Default))
            {
                Chartboost.cacheMoreApps(CBLocation.Default);
            }
        }
    }
    public void Show_More_Apps()
    {
        // Opens a fixed store page through Application.OpenURL instead of showing the cached
        // Chartboost More Apps unit.
        Debug.Log("Show More Aps");
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void ShowAdsMainMenu()
    {
        // Shows at most one ad, taking the first ready source in this order: the Chartboost
        // MainMenu interstitial, the Unity Ads placements mainmenudefault then mainmenurewarded,
        // then the AdMob interstitial. It re-caches in every case, so the source it used is
        // requested again; the other Show methods do not re-cache.
        Debug.Log("Show Ads Main Menu");
        if (Chartboost.hasInterstitial(CBLocation.MainMenu))
        {
            Chartboost.showInterstitial(CBLocation.MainMenu);
        }
		else if (Advertisement.isReady("mainmenudefault"))
        {
			Advertisement.Show("mainmenudefault");
        }
        else if (Advertisement.isReady("mainmenurewarded"))
        {
            Advertisement.Show("mainmenurewarded");
        }
        else if (addsready)
        {
			
            ShowInterstitial();
        }
		CacheInterstitialNew ();
    }
    public void ShowAdsLevelComplete()
    {
        // Same first-ready chain for the LevelComplete location. No re-cache happens at the end,
        // so the used source refills only when CacheInterstitialNew next runs.
        Debug.Log("Show Ads Level Complete");
        if (Chartboost.hasInterstitial(CBLocation.LevelComplete))
        {
            Chartboost.showInterstitial(CBLocation.LevelComplete);
        }
        else if (Advertisement.isReady(""))
        {
            Advertisement.Show("");
        }
        else if (Advertisement.isReady("LevelCompleterewarded"))
        {
            Advertisement.Show("LevelCompleterewarded");
        }
        else if (addsready)
        {
            ShowInterstitial();
        }
    }
    public void ShowAdsGameOver()
    {
        // First-ready chain for game over, with LevelFailedRewarded as the rewarded Unity Ads
        // fallback.
        Debug.Log("Show Ads Game Over");
        if (Chartboost.hasInterstitial(CBLocation.GameOver))
        {
            Chartboost.showInterstitial(CBLocation.GameOver);
        }
        else if (Advertisement.isReady(""))
        {
            Advertisement.Show("");
        }
        else if (Advertisement.isReady("LevelFailedRewarded"))
        {
            Advertisement.Show("LevelFailedRewarded");
        }
        else if (addsready)
        {
            ShowInterstitial();
        }
    }
    public void ShowAdsOnPauseGame()
    {
        // Only the Chartboost Pause interstitial or the AdMob interstitial are tried here; no
        // Unity Ads placement is used.
        Debug.Log("Show Ads on Pause");
        if (Chartboost.hasInterstitial(CBLocation.Pause))
        {
            Chartboost.showInterstitial(CBLocation.Pause);
        }
        else if (addsready)
        {
            ShowInterstitial();
        }
    }


    



   

    public void ShowFreeModeAd()
    {
        // Rewarded videos are tried before interstitials. A reward can only arrive through the
        // Chartboost Achievements callback: the LevelComplete video is ignored by that callback,
        // and these Unity Ads shows pass no result callback.
        if (Chartboost.hasRewardedVideo(CBLocation.Achievements))
        {
            Chartboost.showRewardedVideo(CBLocation.Achievements);
        }
        else if (Chartboost.hasRewardedVideo(CBLocation.LevelComplete))
        {
            Chartboost.showRewardedVideo(CBLocation.LevelComplete);
        }
        else if (Advertisement.isReady("LevelCompleterewarded"))
        {
            Advertisement.Show("LevelCompleterewarded");
        }
        else if (Advertisement.isReady("rewardedVideoZone"))
        {
            Advertisement.Show("rewardedVideoZone");
        }
        else if (Advertisement.isReady("LevelCompletedefault"))
        {
            Advertisement.Show("LevelCompletedefault");
        }
        else if (Advertisement.isReady(""))
        {
            Advertisement.Show("");
        }
        else if (Chartboost.hasInterstitial(CBLocation.LevelComplete))
        {
            Chartboost.showInterstitial(CBLocation.LevelComplete);
        }
        else if (addsready)
        {
            ShowInterstitial();
        }
    }
    public bool HasSRewardedVideo()
    {
        // Checks the same two sources as ShowRewardedVideo, in the same order, so true means
        // ShowRewardedVideo would find a video at the moment of the check.
        if (Chartboost.hasRewardedVideo(CBLocation.Achievements))
        {
            return true;
        }
        else if (Advertisement.IsReady("cashreward"))
        {
            return true;
        }
        return false;
    }
    public void ShowRewardedVideo()
    {
        // The Chartboost reward arrives through CallBackRewardVideoForChartboost. The Unity Ads
        // result is routed by the lambda to the cash reward callback.
        if (Chartboost.hasRewardedVideo(CBLocation.Achievements))
        {
            Chartboost.showRewardedVideo(CBLocation.Achievements);
        }
        else if(Advertisement.IsReady("cashreward"))
        {
			Advertisement.Show( "cashreward" ,new ShowOptions{ resultCallback = (ShowResult result)=>{ CallBackRewardVideoForUnityAdsCashReward(result); } });
        }
    }
    public void CallBackRewardVideoForUnityAdsCashReward(ShowResult result)
    {
        // Only Finished grants a reward; Failed and Skipped just log. Here tempCash is fixed at
        // 500, while the Chartboost path takes the SDK amount. Update passes on only the stored
        // reason, not either amount.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("---  showresult.finished");
                tempCash = 500;
                tempName = "Coins";
                getCash = true;
                break;
            case ShowResult.Failed:
                Debug.Log("---  showresult.Failed");
                break;

            case ShowResult.Skipped:
                Debug.Log("---  showresult.Skipped");
                break;
        }
    }
    void OnDisable()
    {
        // Pairs with the subscription made in OnEnable.
        Chartboost.didCompleteRewardedVideo -= CallBackRewardVideoForChartboost;
    }

    void RequestBanner()
    {
        // Builds a smart banner at the top of the screen. HandleAdLoaded shows it once content has
        // loaded.
        Debug.Log("Requesting Banner Ad");
        string adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
        // Create a smart banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        // Register for ad events.
        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;
        // Load a banner ad.

        bannerView.LoadAd(createAdRequest());
    }
    void RequestInterstitial()
    {
        // Each new InterstitialAd gets its own handler subscriptions. HandleInterstitialLoaded
        // sets addsready, which lets the Show methods fall back to it.
        Debug.Log("Request Admob Interstitial");
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

        // Create an interstitial, releasing the one it replaces.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }
    AdRequest createAdRequest()
    {
        // Used by both the banner and interstitial loads. It marks the simulator and one device ID
        // as test devices and adds a keyword, gender, fixed birthday, the child-directed flag set
        // to false and a background color extra.
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }
    void ShowInterstitial()
    {
        Debug.Log("Show Admob Interstitial ");
        // Shows the ad only when it is loaded and neither Chartboost nor Unity Ads is on screen,
        // so two ads are not stacked. Otherwise it logs and leaves the loaded ad for a later call.
        if (interstitial.IsLoaded() && !isChartboostPlaying && !Advertisement.isShowing)
        {
            interstitial.Show();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet.");
        }
    }
    //Banner callback
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
        // The banner is shown only after its content has loaded.
        bannerView.Show();
    }
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
       
    }
    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }
    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }
    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }
    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
    //Interstitial callbacks
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
		// The only place addsready becomes true, which enables the AdMob fallback in every Show
		// method.
		addsready = true;
		
    }
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
		
		addsready = false;
		
    }
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
		// Cleared as soon as the ad opens, so a later call does not try to show the ad already in
		// use.
		addsready = false;
	
    }
    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
		addsready = false;
		
    }
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
		// No new request is made here. A fresh interstitial is loaded only on the next
		// CacheInterstitialNew call, from OnEnable, ShowAdsMainMenu or FreeModeScript.
		addsready = false;
	
    }
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }
    //Rewarded ad callbacks:
    public void CallBackRewardVideoForChartboost(CBLocation location, int reward)
    {
        // Only Achievements completions are credited, and reward is the amount the SDK reports.
        if (location == CBLocation.Achievements)
        {
            tempCash = reward;
            tempName = "Coins";
            getCash = true;
        }
    }
    public void ShowChartboostGameOverAd()
    {
        Debug.Log("Show chartboost gameover ad");
        // Shows without checking the cache or falling back to other networks, unlike
        // ShowAdsGameOver.
        Chartboost.showInterstitial(CBLocation.GameOver);
    }
    public void ShowAdmobAd()
    {
        Debug.Log("Show admob ad");
        // Skips the load and overlap checks that ShowInterstitial makes.
        interstitial.Show();
    }
    
}
