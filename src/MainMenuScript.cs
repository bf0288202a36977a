/*
 * Runs the main menu scene. Start copies saved settings from PlayerPrefs into the music, shadow,
 * bloom and sensitivity controls, redraws the currency labels and looks up the object tagged
 * "AdsObject". PlayerPrefs is the shared state: each purchase, reward, prize and setting handler
 * reads a key, changes it, saves, then redraws the labels through RefreshCash or UpdateAllValues.
 * LateUpdate polls on timers: every 3 seconds for the gift button and login state, every second
 * for rewarded-video availability, and every frame for the prize-wheel countdown. Ad requests go
 * out by SendMessage, and reward codes come back into RewardedVideoAdCallback.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class MainMenuScript : MonoBehaviour {

	/// <summary>
	/// Shared singleton from Communicator.GetInstance. It supplies isInternetWorking, prizeValue
	/// and didSpin, and it is destroyed just before a level loads.
	/// </summary>
	private Communicator stats;
	public GameObject loadingPanel;
	/// <summary>
	/// Indexed by currentVehicleId, as is vehiclePriceValues. The same index forms the
	/// "isVehiclePurchased" key, so both arrays must cover every id the arrows can reach.
	/// </summary>
	public GameObject[] vehicles;
	public int currentVehicleId;
	public GameObject purchaseButton;
	public GameObject nextButtonOnVehicleScreen;
	public Text vehiclePrice;
	public int[] vehiclePriceValues;
	public Text playerCash;
	public Text bulletCount;
	public Text healthPackCount;
	public Text gemCount;
	public GameObject unlockWithAds;
	public GameObject adsObject;
	public GameObject freeCashWithAdsButton;
	public Toggle musicToggleButton;
	/// <summary>
	/// Rewarded-video poll timestamp. Starting at 0 delays the first check until one second of
	/// level time has passed.
	/// </summary>
	private float lastCheckTime=0f;
	public AudioSource music;
	public Toggle shadowsToggle;
	public Toggle bloomToggle;
	public Light directionalLight;
	public GameObject shopPanel;
	public Text shop_CashCount;
	public BloomOptimized bloomScript;
	public Slider senstivitySlider;
	public Slider fireRateSlider;
	public Slider zoomSlider;
	public Slider boltTimeSlider;
	public Slider reloadTimeSlider;
	public Toggle isSemiAutomatic;
	/// <summary>
	/// Filled by position from the store's product list, so it needs at least as many entries as
	/// products returned.
	/// </summary>
	public Text[] inAppProductPrices;
	public GameObject videoForGemButton;
	public GameObject giftButton;
	public GameObject earnedGemPopup;
	public GameObject facebookLikeButton;
	public GameObject twitterLikeButton;
	public GameObject youtubeLikeButton;
	public GameObject earnedCoinsPopup;
	public AudioSource clickSoundPlayer;
	public AudioClip clickSound;
	public GameObject playServicesLoginButton;
	public GameObject playServicesLogoutButton;
	/// <summary>
	/// GivePrize uses index 0 for cash, 1 for bullets, 2 for health packs and 3 for gems, so at
	/// least four sprites are needed.
	/// </summary>
	public Sprite[] prizeIcons;
	public Text prizeWinText;
	public Image prizeIconPlaceholder;
	public Text remainingTimeForPrizewheel;
	public GameObject mainmenuPanel_1;
	public GameObject spinwheelObjects;
	public GameObject spinwheelPanel;
	public GameObject mainMenuBackground;
	public GameObject inappObject;
	public GameObject helpMenu;
	public GameObject ratePanel;

	/// <summary>
	/// Starting at -2 makes the first 3-second check run once timeSinceLevelLoad passes 1 (-2 + 3 =
	/// 1).
	/// </summary>
	private float lastCheckTimeGem = -2f;

	// Use this for initialization
	void Start () {

		stats = Communicator.GetInstance();
		// Music defaults to on (key missing gives 1), and "on" means half volume rather than full.
		if (PlayerPrefs.GetInt ("isMusicOn", 1) == 1) {
			music.volume = 0.5f;
			musicToggleButton.isOn = true;
		} else {
			music.volume = 0f;
			musicToggleButton.isOn = false;
		}

		// Shadows default to off; only hard shadows or none are ever used.
		if (PlayerPrefs.GetInt ("isShadow", 0) == 1) {
			directionalLight.shadows = LightShadows.Hard;
			shadowsToggle.isOn = true;
		} else {
			directionalLight.shadows = LightShadows.None;
			shadowsToggle.isOn = false;
		}

		// Only the toggle state is restored here.
		if (PlayerPrefs.GetInt ("isBloom", 0) == 1) {
			bloomToggle.isOn = true;
		}else {
			bloomToggle.isOn = false;
		}

		// Defaults to 3 when no sensitivity has been saved yet.
		senstivitySlider.value = PlayerPrefs.GetFloat ("Senstivity", 3f);
		// Vehicle 0 is marked owned on every start, so the first vehicle never needs buying.
		PlayerPrefs.SetInt ("isVehiclePurchased" + 0, 1);
		PlayerPrefs.Save ();
		RefreshCash ();

		// The ads object may not exist yet; Update keeps retrying the lookup while it is null.
		adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
		CacheAllAds ();
		// Shows the stats of vehicle 0 on entry.
		SetSliderValues (0);

		//gift button set;
		if (stats.isInternetWorking && giftButton.activeSelf == false) {
			giftButton.SetActive (true);
		} else if (!stats.isInternetWorking && giftButton.activeSelf == true) {
			giftButton.SetActive (false);
		}

		CheckLikeButton ();

		CheckIfPlayServicesLoggedIn ();

		// Posts the cash achievement only once: the ACHIEVEMENT_ID_CASH flag blocks repeats after
		// 20000 cash is first reached.
		if (PlayerPrefs.GetInt ("totalCash", 0) >= 20000 && PlayerPrefs.GetInt ("ACHIEVEMENT_ID_CASH", 0) == 0) {
			GPGSScript.PostAchievementProgress ("ACHIEVEMENT_ID_CASH", 100.0f);
			PlayerPrefs.SetInt ("ACHIEVEMENT_ID_CASH", 1);
			PlayerPrefs.Save ();
		}

		// The in-app object appears 5 seconds after the menu opens.
		StartCoroutine (EnableInAppObjectWithDelay (5f));

		// The rate prompt shows only if the player has not rated and CanSpin is 0 (a missing key
		// counts as 0 here).
		if (PlayerPrefs.GetInt ("hasRated", 0) == 0 && PlayerPrefs.GetInt("CanSpin",0) == 0) {
			ratePanel.SetActive (true);
		}


	}

	void Update(){
		
		// Retries every frame until the tagged ads object exists, and caches an interstitial as
		// soon as it is found.
		if (adsObject == null) {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
			CacheAllAds ();
		}

	}



	// Update is called once per frame
	void LateUpdate () {

		TimerUpdate ();
		//this part checks for the gift button visiblity and Google Play Services connection
		if (lastCheckTimeGem + 3f < Time.timeSinceLevelLoad) {
			if (stats.isInternetWorking && giftButton.activeSelf==false) {
				giftButton.SetActive (true);
			} else if(!stats.isInternetWorking && giftButton.activeSelf==true) {
				giftButton.SetActive (false);
			}

			CheckIfPlayServicesLoggedIn ();
			lastCheckTimeGem = Time.timeSinceLevelLoad;
		}

		//this part checks for rewarded video adds 
		if (lastCheckTime + 1f < Time.timeSinceLevelLoad) {
			if (CheckIfRewardedVideoIsAvailable ()) {
				freeCashWithAdsButton.SetActive (true);
				videoForGemButton.SetActive (true);
			} else {
				freeCashWithAdsButton.SetActive (false);
				videoForGemButton.SetActive (false);
			}
			lastCheckTime = Time.timeSinceLevelLoad;
		}
	}


	/// <summary>
	/// Ids below 100 choose scene 2 with the same level number. Ids of 100 and up choose scene 3
	/// with 100 subtracted, so 105 gives level 5 in scene 3.
	/// </summary>
	public void LevelButtonPressed(int id_){

		int actualLevel = 0;
		int sceneId = 0;

		if (id_ < 100) {
			actualLevel = id_;
			sceneId = 2;
		} else if (id_ >= 100) {
			actualLevel = id_ - 100;
			sceneId = 3;
		}

		// Level 99 loads without any unlock check.
		if (actualLevel == 99) {

			PlayerPrefs.SetInt ("currentLevel", actualLevel);
			PlayerPrefs.SetInt ("selectedVehicleId", currentVehicleId);
			PlayerPrefs.Save ();
			
			loadingPanel.SetActive(true);
			// The shared Communicator is destroyed before the next scene loads.
			stats.DestroyInstance ();

			StartCoroutine (LoadLevelWithDelay (1.0f, sceneId));
		}
		// Level 0 is always playable. Other levels need a key built by string concatenation: level
		// 5 in scene 3 reads "Unlocked53".
		if ((actualLevel == 0) || (PlayerPrefs.GetInt ("Unlocked" + actualLevel + sceneId, 0) == 1)) {
			PlayerPrefs.SetInt ("currentLevel", actualLevel);
			PlayerPrefs.SetInt ("selectedVehicleId", currentVehicleId);
			PlayerPrefs.Save ();
			loadingPanel.SetActive(true);
			stats.DestroyInstance ();

			StartCoroutine (LoadLevelWithDelay (1.0f, sceneId));
			
		} 
	}

	/// <summary>
	/// Stores an array index for the next scene to read.
	/// </summary>
	public void SaveLevelIdSequence(int levelArrayId){
		UnityEngine.Debug.Log (levelArrayId);
		PlayerPrefs.SetInt ("LevelIdInArray", levelArrayId);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Steps forward and wraps: with five vehicles, id 4 goes to 0. The new vehicle is shown, its
	/// stats and price are set, and the buy, ad-unlock and next buttons change to match its
	/// purchase state.
	/// </summary>
	public void RightArrowPressed(){

		vehicles [currentVehicleId].SetActive (false);

		currentVehicleId++;
		if (currentVehicleId >= vehicles.Length) {
			currentVehicleId = 0;
		}
		SetSliderValues (currentVehicleId);
		vehicles [currentVehicleId].SetActive (true);
		vehiclePrice.text = string.Empty + vehiclePriceValues [currentVehicleId];
		if (PlayerPrefs.GetInt ("isVehiclePurchased" + currentVehicleId, 0 ) == 0) {
			// Ad unlock is offered only for vehicles 1 and 2, and only while a rewarded video is
			// available.
			if (currentVehicleId == 1 || currentVehicleId == 2) {
				if (CheckIfRewardedVideoIsAvailable ()) {
					unlockWithAds.SetActive (true);
				}
			} else {
				unlockWithAds.SetActive (false);
			}
			purchaseButton.SetActive (true);
			vehiclePrice.gameObject.SetActive (true);
			nextButtonOnVehicleScreen.SetActive (false);
		} else if(PlayerPrefs.GetInt ("isVehiclePurchased" + currentVehicleId, 0 ) == 1){
			purchaseButton.SetActive (false);
			vehiclePrice.gameObject.SetActive (false);
			nextButtonOnVehicleScreen.SetActive (true);
			unlockWithAds.SetActive (false);
		}
	}

	/// <summary>
	/// Mirror of RightArrowPressed, wrapping from 0 to the last vehicle.
	/// </summary>
	public void LeftArrowPressed(){

		vehicles [currentVehicleId].SetActive (false);
		currentVehicleId--;
		if (currentVehicleId < 0) {
			currentVehicleId = vehicles.Length - 1;
		}
		SetSliderValues (currentVehicleId);
		vehicles [currentVehicleId].SetActive (true);
		vehiclePrice.text = string.Empty + vehiclePriceValues [currentVehicleId];

		if (PlayerPrefs.GetInt ("isVehiclePurchased" + currentVehicleId, 0 ) == 0) {
			if (currentVehicleId == 1 || currentVehicleId == 2) {
				if (CheckIfRewardedVideoIsAvailable ()) {
					unlockWithAds.SetActive (true);
				}
			} else {
				unlockWithAds.SetActive (false);
			}
			purchaseButton.SetActive (true);
			vehiclePrice.gameObject.SetActive (true);
			nextButtonOnVehicleScreen.SetActive (false);
		}else if(PlayerPrefs.GetInt ("isVehiclePurchased" + currentVehicleId, 0 ) == 1){
			purchaseButton.SetActive (false);
			vehiclePrice.gameObject.SetActive (false);
			nextButtonOnVehicleScreen.SetActive (true);
			unlockWithAds.SetActive (false);
		}
	}

	/// <summary>
	/// Buys only when cash is at least the price; equal cash is enough (price 500 with 500 cash
	/// leaves 0).
	/// </summary>
	public void BuyVehicle(){
		if (vehiclePriceValues [currentVehicleId] <= PlayerPrefs.GetInt( "totalCash", 0 )) {
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - vehiclePriceValues [currentVehicleId]);
			PlayerPrefs.SetInt ("isVehiclePurchased" + currentVehicleId, 1);
			PlayerPrefs.Save ();
			RefreshPurchase ();
			RefreshCash ();
		}
	}

	/// <summary>
	/// Does not touch the shop panel's cash label; UpdateAllValues covers that one too.
	/// </summary>
	public void RefreshCash(){
		playerCash.text = PlayerPrefs.GetInt ("totalCash", 0) + string.Empty;
		bulletCount.text =   PlayerPrefs.GetInt ("TotalBullets") + string.Empty;
		healthPackCount.text = PlayerPrefs.GetInt ("HealthPacks",0) +  string.Empty;
		gemCount.text = PlayerPrefs.GetInt ("Gems", 0) + string.Empty;
	}

	/// <summary>
	/// Sets the buy and next buttons from the saved flag for the vehicle on screen.
	/// </summary>
	public void RefreshPurchase(){
		if (PlayerPrefs.GetInt ("isVehiclePurchased" + currentVehicleId, 0 ) == 0) {
			purchaseButton.SetActive (true);
			vehiclePrice.gameObject.SetActive (true);
			nextButtonOnVehicleScreen.SetActive (false);
		} else if(PlayerPrefs.GetInt ("isVehiclePurchased" + currentVehicleId, 0 ) == 1) {
			unlockWithAds.SetActive (false);
			purchaseButton.SetActive (false);
			vehiclePrice.gameObject.SetActive (false);
			nextButtonOnVehicleScreen.SetActive (true);
		}
	}

	/// <summary>
	/// Uses the cached ads object, or tries one tag lookup; if none is found, nothing happens.
	/// </summary>
	public void CacheAllAds(){

		if (adsObject != null) {
			adsObject.SendMessage ("CacheInterstitialNew");
		} else {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
			if (adsObject != null) {
				adsObject.SendMessage ("CacheInterstitialNew");
			}
		}
	}

	public void ShowMoreGames(){

		if (adsObject != null) {
			adsObject.SendMessage ("Show_More_Apps");
		} else {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
			if (adsObject != null) {
				adsObject.SendMessage ("Show_More_Apps");
			}
		}
	}

	public void ShowMainMenuAd(){

		if (adsObject != null) {
			adsObject.SendMessage ("ShowAdsMainMenu");
		} else {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
			if (adsObject != null) {
				adsObject.SendMessage ("ShowAdsMainMenu");
			}
		}
	}
	// reward methods 

	public void ShowRewardedVideoAd(int reason){
		// The reason is saved before the request. Unlike the other ad calls, this one uses
		// adsObject directly, so it must already be set.
		PlayerPrefs.SetInt ("reasonForAd", reason);
		PlayerPrefs.Save ();
		adsObject.SendMessage ("ShowRewardedVideo");
	}

	/// <summary>
	/// Code 0 adds 100 cash, code 1 unlocks the vehicle on screen, and code 4 adds one gem. Any
	/// other code changes nothing.
	/// </summary>
	public void RewardedVideoAdCallback(int reason){
		if (reason == 0) {
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + 100);
			PlayerPrefs.Save ();
			RefreshCash ();
			earnedCoinsPopup.SetActive (true);
		} else if (reason == 1) {
			PlayerPrefs.SetInt ("isVehiclePurchased" + currentVehicleId, 1);
			PlayerPrefs.Save ();
			RefreshPurchase ();
		}else if(reason == 4){
			PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt("Gems",0) + 1);
			PlayerPrefs.Save();
			RefreshCash();
			earnedGemPopup.SetActive (true);
		}
	}

	/// <summary>
	/// Returns false when there is no ads object; otherwise it asks its AllAdsIntegrations
	/// component.
	/// </summary>
	public bool CheckIfRewardedVideoIsAvailable(){
		if (adsObject != null) {
			return adsObject.GetComponent<AllAdsIntegrations> ().HasSRewardedVideo ();
		}
		return false;
	}

	public void SetControls(int id){
		PlayerPrefs.SetInt ("ControlType",id);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves the toggle's current state and applies the matching volume right away.
	/// </summary>
	public void SetMusic(){
		if (musicToggleButton.isOn) {
			PlayerPrefs.SetInt ("isMusicOn", 1);
			music.volume = 0.5f;
		} else if(! musicToggleButton.isOn) {
			PlayerPrefs.SetInt ("isMusicOn", 0);
			music.volume = 0f ;
		}
		PlayerPrefs.Save ();
	} 

	/// <summary>
	/// Applies the light mode and saves it, so Start can restore it next launch.
	/// </summary>
	public void SetShadows(){
		if (shadowsToggle.isOn) {
			directionalLight.shadows = LightShadows.Hard;
			shadowsToggle.isOn = true;
			PlayerPrefs.SetInt ("isShadow" , 1);
			PlayerPrefs.Save ();
		} else {
			directionalLight.shadows = LightShadows.None;
			shadowsToggle.isOn = false;
			PlayerPrefs.SetInt ("isShadow" , 0);
			PlayerPrefs.Save ();
		}
	}

	public void SetBloom(){
		if (bloomToggle.isOn) {
			bloomToggle.isOn = true;
			PlayerPrefs.SetInt("isBloom",1);
			PlayerPrefs.Save();
		} else {
			bloomToggle.isOn = false;
			PlayerPrefs.SetInt("isBloom",0);
			PlayerPrefs.Save();
		}

	}

	/// <summary>
	/// Refreshes the shop's cash label before the panel opens.
	/// </summary>
	public void ShowPurchaseUI(){
		shop_CashCount.text = PlayerPrefs.GetInt ("totalCash", 0) + string.Empty;
		shopPanel.SetActive (true);
	}

	/// <summary>
	/// Pack 1 costs 100 for 20 bullets, pack 2 costs 220 for 50, and pack 3 costs 460 for 100. A
	/// pack is bought only when cash covers it; other ids do nothing.
	/// </summary>
	public void PurchaseBulletPackWithCoins(int id){
		switch (id) {
		case 1: 
			if(PlayerPrefs.GetInt("totalCash",0) >= 100){
				PlayerPrefs.SetInt("totalCash",PlayerPrefs.GetInt("totalCash",0) - 100);
				PlayerPrefs.SetInt("TotalBullets",PlayerPrefs.GetInt("TotalBullets",0) + 20);
				PlayerPrefs.Save();
				UpdateAllValues();
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("totalCash",0) >= 220){
				PlayerPrefs.SetInt("totalCash",PlayerPrefs.GetInt("totalCash",0) - 220);
				PlayerPrefs.SetInt("TotalBullets",PlayerPrefs.GetInt("TotalBullets",0) + 50);
				PlayerPrefs.Save();
				UpdateAllValues();
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("totalCash",0) >= 460){
				PlayerPrefs.SetInt("totalCash",PlayerPrefs.GetInt("totalCash",0) - 460);
				PlayerPrefs.SetInt("TotalBullets",PlayerPrefs.GetInt("TotalBullets",0) + 100);
				PlayerPrefs.Save();
				UpdateAllValues();
			}
			break;
		}
	}

	/// <summary>
	/// Pack 1 costs 100 for 1 health pack, pack 2 costs 290 for 3, and pack 3 costs 480 for 5. The
	/// same cash check applies.
	/// </summary>
	public void PurchaseHealthPackWithCoins(int id){
		switch (id) {
		case 1:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 100) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 100);
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) + 1);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 290) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 290);
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) + 3);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 480) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 480);
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) + 5);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;
		}
	}

	/// <summary>
	/// Like RefreshCash, but also updates the shop panel's cash label.
	/// </summary>
	public void UpdateAllValues(){
		playerCash.text = PlayerPrefs.GetInt ("totalCash", 0) + string.Empty;
		bulletCount.text = PlayerPrefs.GetInt ("TotalBullets", 0) + string.Empty;
		shop_CashCount.text = PlayerPrefs.GetInt ("totalCash", 0) + string.Empty;
		healthPackCount.text = PlayerPrefs.GetInt ("HealthPacks",0) +  string.Empty;
		gemCount.text = PlayerPrefs.GetInt ("Gems", 0) + string.Empty;
	}

	public void SenstivitySliderValueChanged(){
		PlayerPrefs.SetFloat ("Senstivity", senstivitySlider.value);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Display-only stats for vehicle ids 0 to 4. Any other id leaves the sliders and toggle
	/// unchanged.
	/// </summary>
	public void SetSliderValues(int id){
		switch(id){
		case 0:
			isSemiAutomatic.isOn = false;
			fireRateSlider.value = 0.019999996f;
			zoomSlider.value = 10;
			boltTimeSlider.value = 0.099999964f;
			reloadTimeSlider.value = 0.20000005f;
			break;
		case 1:
			isSemiAutomatic.isOn = false;
			fireRateSlider.value = 0.019999996f;
			zoomSlider.value = 20;
			boltTimeSlider.value = 0.29999995f;
			reloadTimeSlider.value = 0.5f;
			break;
		case 2:
			isSemiAutomatic.isOn = false;
			fireRateSlider.value = 0.049999997f;
			zoomSlider.value = 30;
			boltTimeSlider.value = 0.45f;
			reloadTimeSlider.value = 0.9000001f;
			break;
		case 3:
			isSemiAutomatic.isOn = true;
			fireRateSlider.value = 0.049999997f;
			zoomSlider.value = 40;
			boltTimeSlider.value = 0.39999998f;
			reloadTimeSlider.value = 1.0f;
		break;
		case 4:
			isSemiAutomatic.isOn = true;
			fireRateSlider.value = 0.06999999f;
			zoomSlider.value = 48;
			boltTimeSlider.value = 0.39999998f;
			reloadTimeSlider.value = 1.2f;
			break;
		}
	}

	/// <summary>
	/// Each known product adds cash (2000, 6400 or 16000) and sets isInappDone. The purchase
	/// achievement is posted only the first time. Unknown product ids are ignored.
	/// </summary>
	public void OnPurchaseSuccessful(Sdkbox.Product purchasedProduct){
		switch (purchasedProduct.id) {
		case "purchase_1":
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + 2000  );
			PlayerPrefs.SetInt ("isInappDone", 1);
			PlayerPrefs.Save ();

			if (PlayerPrefs.GetInt("ACHIEVEMENT_ID_PURCHASE", 0 ) == 0) {
				GPGSScript.PostAchievementProgress ("ACHIEVEMENT_ID_PURCHASE", 100.0f);
				PlayerPrefs.SetInt ("ACHIEVEMENT_ID_PURCHASE", 1);
				PlayerPrefs.Save ();
			}

			UpdateAllValues ();
			break;
		case "purchase_2": 
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + 6400 );
			PlayerPrefs.SetInt ("isInappDone", 1);
			PlayerPrefs.Save ();

			if (PlayerPrefs.GetInt("ACHIEVEMENT_ID_PURCHASE", 0 ) == 0) {
				GPGSScript.PostAchievementProgress ("ACHIEVEMENT_ID_PURCHASE", 100.0f);
				PlayerPrefs.SetInt ("ACHIEVEMENT_ID_PURCHASE", 1);
				PlayerPrefs.Save ();
			}
			UpdateAllValues ();
			break;
		case "purchase_3":  
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + 16000 );
			PlayerPrefs.SetInt ("isInappDone", 1);
			PlayerPrefs.Save ();

			if (PlayerPrefs.GetInt("ACHIEVEMENT_ID_PURCHASE", 0 ) == 0) {
				GPGSScript.PostAchievementProgress ("ACHIEVEMENT_ID_PURCHASE", 100.0f);
				PlayerPrefs.SetInt ("ACHIEVEMENT_ID_PURCHASE", 1);
				PlayerPrefs.Save ();
			}
			UpdateAllValues ();
			break;
		}
	}

	public void OnPurchaseFailed(Sdkbox.Product failedProduct, string message){
		UnityEngine.Debug.Log("PurchaseCallBack - purchaseFailed : product : " + failedProduct.id + " : message : " + message);
	}

	public void Restored(Sdkbox.Product restoredProduct){
		UnityEngine.Debug.Log("PurchaseCallBack - Restored : product : " + restoredProduct.id);

	}

	public void OnRestoreComplete(bool result , string message){
		UnityEngine.Debug.Log("PurchaseCallBack - RestoreComplete : bool : " + result + " : message : " + message);

	}

	/// <summary>
	/// Prices are written by position, so product i fills price label i.
	/// </summary>
	public void OnProductListRequestSuccessful(Sdkbox.Product[] listOfProducts){

		for (int i = 0; i < listOfProducts.Length; i++) {
			UnityEngine.Debug.Log ("PurchaseCallBack - productListSuccessful : product : " + listOfProducts [i].id);
			inAppProductPrices [i].text = listOfProducts [i].price;
		}
	}

	public void OnProductListRequestFailed(string message){
		UnityEngine.Debug.Log ("PurchaseCallBack - purchaseListFailed :  message : " + message);

	}

	public void OnInitializedIAP(bool result){

	}

	public void OnCanceledIAP(Sdkbox.Product product){
	}


	/// <summary>
	/// Acts only with internet. The page opens, the flag is saved so CheckLikeButton hides the
	/// button on later visits, and the gem arrives one second later through the coroutine.
	/// </summary>
	public void LikeUsOnFacebook(){
		if (stats.isInternetWorking) {
			Application.OpenURL("fb://page/FACEBOOK_PAGE_ID");
			StartCoroutine( GiveGemsToPlayer (1, 1f));
			PlayerPrefs.SetInt ("isFacebookLiked", 1);
			PlayerPrefs.Save ();
			facebookLikeButton.SetActive (false);
			// Runs before the delayed gem is added; GiveGemsToPlayer refreshes the labels again
			// afterwards.
			RefreshCash ();
		}
	}

	public void FollowUsOnTwitter(){
		if (stats.isInternetWorking) {
			Application.OpenURL("https://twitter.com/ExampleStudio");
			StartCoroutine (GiveGemsToPlayer (1, 1f));
			PlayerPrefs.SetInt ("isTwitterLiked", 1);
			PlayerPrefs.Save ();
			twitterLikeButton.SetActive (false);
			RefreshCash ();
		}
	}

	public void SubScribeOnYouTube(){
		if (stats.isInternetWorking) {
			Application.OpenURL("https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID");
			StartCoroutine( GiveGemsToPlayer (1, 1f));
			PlayerPrefs.SetInt ("isYouTubeLiked", 1);
			PlayerPrefs.Save ();
			youtubeLikeButton.SetActive (false);
			RefreshCash ();
		}
	}

	/// <summary>
	/// After the wait, adds one gem, shows the popup and redraws the labels.
	/// </summary>
	public IEnumerator GiveGemsToPlayer(int ammount , float seconds){
		yield return new WaitForSeconds (seconds);
		PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems", 0) + 1);
		PlayerPrefs.Save ();
		earnedGemPopup.SetActive (true);
		RefreshCash ();
	}

	/// <summary>
	/// Hides each social button whose "liked" flag has been saved.
	/// </summary>
	public void CheckLikeButton(){
		if (PlayerPrefs.GetInt ("isFacebookLiked", 0) != 0) {
			facebookLikeButton.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("isTwitterLiked", 0) != 0) {
			twitterLikeButton.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("isYouTubeLiked", 0) != 0) {
			youtubeLikeButton.SetActive (false);
		}
		RefreshCash ();
	}

	public void PlayClickSound(){
		clickSoundPlayer.PlayOneShot (clickSound);
	}

	/// <summary>
	/// The login button is shown only while not logged in; LateUpdate re-runs this every 3 seconds.
	/// </summary>
	public void CheckIfPlayServicesLoggedIn(){
		if (!GPGSScript.CheckIfLoggedIn ()) {
			playServicesLoginButton.SetActive (true);
		} else {
			playServicesLoginButton.SetActive (false);
		}
	}

	public void SettingsButtonPressed(){
		if (GPGSScript.CheckIfLoggedIn ()) {
			playServicesLogoutButton.SetActive (true);
		} else {
			playServicesLogoutButton.SetActive (false);
		}
	}
	/// <summary>
	/// When not logged in this only starts authentication; the button hides on a later poll once
	/// login succeeds.
	/// </summary>
	public void PlayServicesLoginButtonPressed() {
		if (GPGSScript.CheckIfLoggedIn ()) {
			playServicesLoginButton.SetActive (false);
		} else {
			GPGSScript.AuthenticateUser ();
		}
	}

	/// <summary>
	/// Both buttons are switched here at once, without waiting for the next poll.
	/// </summary>
	public void PlayServicesLogOutButtonPressed(){
		GPGSScript.SignOutOfServices ();
		playServicesLogoutButton.SetActive (false);
		playServicesLoginButton.SetActive (true);
	}

	public void ShowLeaderboard(){
		GPGSScript.ShowLeaderboardsDefaultUI();
	}

	public void ShowAchievements(){
		GPGSScript.ShowAchievementsDefaultUI ();
	}


	/// <summary>
	/// Reads stats.prizeValue from 1 to 8. For example, 6 adds 2 gems and shows icon 3. For any
	/// other value nothing is granted, but the labels still refresh and the prize panel (the icon's
	/// parent) still opens.
	/// </summary>
	public void GivePrize(){
		
		switch (stats.prizeValue) {
		case 1:
			PlayerPrefs.SetInt ("totalCash",PlayerPrefs.GetInt("totalCash",0) + 150);
			PlayerPrefs.Save ();
			prizeWinText.text = "150 X ";
			prizeIconPlaceholder.sprite = prizeIcons [0];
			break;
		case 2:
			PlayerPrefs.SetInt ("totalCash",PlayerPrefs.GetInt("totalCash",0) + 50);
			PlayerPrefs.Save ();
			prizeWinText.text = "50 X ";
			prizeIconPlaceholder.sprite = prizeIcons [0];
			break;
		case 3:
			PlayerPrefs.SetInt ("TotalBullets", PlayerPrefs.GetInt ("TotalBullets", 0) + 20);
			PlayerPrefs.Save ();
			prizeWinText.text = "20 X ";
			prizeIconPlaceholder.sprite = prizeIcons [1];
			break;
		case 4:
			PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) + 2);
			PlayerPrefs.Save ();
			prizeWinText.text = "2 X ";
			prizeIconPlaceholder.sprite = prizeIcons [2];
			break;
		case 5:
			PlayerPrefs.SetInt ("totalCash",PlayerPrefs.GetInt("totalCash",0) + 100);
			PlayerPrefs.Save ();
			prizeWinText.text = "100 X ";
			prizeIconPlaceholder.sprite = prizeIcons [0];
			break;
		case 6:
			PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems", 0) + 2);
			PlayerPrefs.Save ();
			prizeWinText.text = "2 X ";
			prizeIconPlaceholder.sprite = prizeIcons [3];
			break;
		case 7:
			PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) + 1);
			PlayerPrefs.Save ();
			prizeWinText.text = "1 X ";
			prizeIconPlaceholder.sprite = prizeIcons [2];
			break;
		case 8:
			PlayerPrefs.SetInt ("TotalBullets", PlayerPrefs.GetInt ("TotalBullets", 0) + 35);
			PlayerPrefs.Save ();
			prizeWinText.text = "35 X ";
			prizeIconPlaceholder.sprite = prizeIcons [1];
			break;
		}
		UpdateAllValues ();
		prizeIconPlaceholder.transform.parent.gameObject.SetActive (true);
	}
	/// <summary>
	/// Counts down to 24 hours after the saved LastOpened time. If that was 10:00:00 and it is now
	/// 20:30:00 the same day, the text reads "13:30:0", because the parts are not zero-padded. Once
	/// the time has passed, CanSpin goes from 0 to 1 unless stats.didSpin is set.
	/// </summary>
	private void TimerUpdate(){
		// With no saved year the timer shows zero and CanSpin is left alone.
		if (PlayerPrefs.GetInt ("LastOpened_Year", -1) != -1) {
			DateTime NowTime = new DateTime (DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
			DateTime OldTime = new DateTime (PlayerPrefs.GetInt ("LastOpened_Year"), PlayerPrefs.GetInt ("LastOpened_Month"), PlayerPrefs.GetInt ("LastOpened_Day"), PlayerPrefs.GetInt ("LastOpened_Hours"), PlayerPrefs.GetInt ("LastOpened_Minutes"), PlayerPrefs.GetInt ("LastOpened_Seconds"));
			TimeSpan temp = (OldTime.AddHours (24)).Subtract (NowTime);

			if (temp.TotalSeconds > 0) {
				//Should Do Nothing.
			} else if (PlayerPrefs.GetInt ("CanSpin", 1) == 0 && stats.didSpin == false) {
				UnityEngine.Debug.Log ("adsf");
				PlayerPrefs.SetInt ("CanSpin", 1);
				PlayerPrefs.Save ();
			}
			// A missing CanSpin key counts as 1 here, so no countdown is shown.
			if (PlayerPrefs.GetInt ("CanSpin", 1) == 0) {
				remainingTimeForPrizewheel.text = temp.Hours + ":" + temp.Minutes + ":" + temp.Seconds;
			} else {
				remainingTimeForPrizewheel.text = "00:00:00";
			}
		} else {
			remainingTimeForPrizewheel.text = "00:00:00";
		}
	}

	/// <summary>
	/// Swaps the main menu for the spin wheel only when a spin is available.
	/// </summary>
	public void DailyRewardButtonPressed () {
		if (PlayerPrefs.GetInt ("CanSpin", 1) == 1) {
			mainmenuPanel_1.SetActive (false);
			spinwheelPanel.SetActive (true);
			spinwheelObjects.SetActive (true);
			mainMenuBackground.SetActive (false);
		}
	}

	/// <summary>
	/// The one-second delay lets the loading panel appear before the scene, chosen by build index,
	/// loads.
	/// </summary>
	IEnumerator LoadLevelWithDelay(float seconds , int sceneId){
		yield return new WaitForSeconds (seconds);
		Application.LoadLevel (sceneId);
	}

	IEnumerator EnableInAppObjectWithDelay( float seconds){
		yield return new WaitForSeconds (seconds);
		inappObject.SetActive (true);
	}

	/// <summary>
	/// Shows help only the first time; the saved flag blocks it afterwards.
	/// </summary>
	public void ShowHelpMenu(){
		if (PlayerPrefs.GetInt ("HelpShown", 0) == 0) {
			helpMenu.SetActive (true);
			PlayerPrefs.SetInt ("HelpShown", 1);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Opens the store page and marks the player as rated, so Start no longer shows the rate panel.
	/// </summary>
	public void OpenRateURL(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
		PlayerPrefs.SetInt ("hasRated", 1);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Sets the same flag as OpenRateURL without opening anything.
	/// </summary>
	public void NeverRate(){
		PlayerPrefs.SetInt ("hasRated", 1);
		PlayerPrefs.Save ();
	}
}
