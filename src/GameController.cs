/*
 * Runs one gameplay scene: it places the selected vehicle at the level's start, counts down the
 * level timer, mirrors the shared stats object onto the HUD each frame, and ends the run as
 * complete (timer out or finish line) or failed (health at zero). The stats object from
 * Communicator.GetInstance carries health, kills, headshots, bullets, timing and a gameState
 * value, which is 0 while playing, 1 when paused, 2 once the level ends and 3 after a failure;
 * LateUpdate only updates the HUD and checks for an end while it is 0. Lasting values such as
 * cash, gems, health packs, lifetime kills and headshots, settings and achievement flags live in
 * PlayerPrefs and are saved right after each change. Ads are driven by SendMessage to a tagged ads
 * object, and purchases and rewarded videos come back through the public callback methods, which
 * credit cash, revive the player or double the reward.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class GameController : MonoBehaviour {

    /// <summary>
    /// Shared run state fetched in Start; every method that reads stats assumes Start has already
    /// run.
    /// </summary>
    public Communicator stats;
    //GameObjects
    public GameObject player;
    /// <summary>
    /// Indexed by level number; for a normal level the parent of the chosen start point is also
    /// activated, so each level's start point sits under its own level object.
    /// </summary>
    public Transform[] startPositions;
    public int level;
    public GameObject HUD;
    public GameObject camera_1, finishLineParticles;
    public Text timeRemaining;
    public GameObject levelCompletePanel;
    public Text levelCompletionText;
    public Text cashBonusText;
    public Text totalKills, totalHeadShots;

    public GameObject levelFailedPanel;
    public Text levelFailedText;
    public GameObject continueButton;
    /// <summary>
    /// Seconds left on the countdown, rewritten each playing frame; the cash formulas read it back
    /// to get elapsed time.
    /// </summary>
    public float timeRemainingValue;
    /// <summary>
    /// Indexed by level number like startPositions; level 99 uses entry 0.
    /// </summary>
    public float[] levelTimes;

    /// <summary>
    /// Indexed by the saved selectedVehicleId; vehiclesFinishParticles uses the same index so each
    /// car gets its own finish effect.
    /// </summary>
    public GameObject [] vehicles;
    public GameObject[] vehiclesFinishParticles;
    public GameObject adsObject;

    public GameObject pausePanel;
    public AudioSource music;
    public Toggle musicToggle;
    public Toggle shadowsToggle;
    public Toggle bloomToggle;
    public Slider senstivitySlider;
    public Light directionalLight;

    //Hud Components
    public Slider healthBar;
    public Text killsTextOnHUD, headshotsTextOnHUD, currentClipCountText, totalBulletCountText;
    public Text totalCash, totalHealthPacks;
    public Text cashBonushText_GameOver, headshotsText_GameOver, killsText_GameOver;

    //Shop
    public GameObject shopPanel;
    public UnityEngine.UI.Image damageOverlay;
    public Animation healthButton,addBulletsButton; //for enabling the UI things

    /// <summary>
    /// Working copy of the damage overlay colour; ResetDamageOverlay reuses its RGB from the last
    /// LateUpdate that read the overlay.
    /// </summary>
    private Color tempColor;

    public BloomOptimized bloomScript;

    public AudioSource headShotAnnouncer;
    /// <summary>
    /// Pool of claw marks; Hit uses the first one whose canBeUsed is set.
    /// </summary>
    public ClawAlphaValueChanger[] clawOverlays;
    public GameObject continueUsingVideoPanel;
    /// <summary>
    /// Cash credited by the last level-complete or level-failed panel; a revive takes this amount
    /// back and the 2x reward credits it a second time.
    /// </summary>
    private int tempCash;
    public GameObject money2xButton;
    public GameObject shadowProjector;
    /// <summary>
    /// Time.timeSinceLevelLoad at the moment of pausing, used by ResumeButtonPressed to shift the
    /// timer.
    /// </summary>
    float pauseStartTime = 0f;
    public GameObject actionCamera;
    public GameObject lowAmmoText;
    public GameObject inappObject; //For enabling IAP Button after a few seconds

    int tempDirection = 1;


	/// <summary>
	/// Applies saved settings before any Start runs: activates the chosen vehicle and sets music
	/// volume, the light's shadows and the toggles to match.
	/// </summary>
	void Awake()
    {
        //Enable the selected vehicle.
        vehicles[PlayerPrefs.GetInt("selectedVehicleId", 0)].SetActive(true); //Choosing which car is being used.

        // A missing isMusicOn key counts as on (default 1), so a fresh install starts with music
        // at half volume.
        if (PlayerPrefs.GetInt("isMusicOn", 1) == 1)
        {
            music.volume = 0.5f;
            musicToggle.isOn = true;

        }
        else
        {
            music.volume = 0f;
            musicToggle.isOn = false;
        }

        // Real hard shadows and the shadow projector are kept mutually exclusive: when one is on
        // the other is off, and a missing key means projector only.
        if (PlayerPrefs.GetInt("isShadow", 0) == 1)
        {
            directionalLight.shadows = LightShadows.Hard;
            shadowsToggle.isOn = true;
            shadowProjector.SetActive(false);
        }
        else
        {
            directionalLight.shadows = LightShadows.None;
            shadowsToggle.isOn = false;
            shadowProjector.SetActive(true);
        }
    }
	
	/// <summary>
	/// Reads the level from PlayerPrefs, places the player, sets the level time and startTime, then
	/// restores controls, bloom, ads, HUD counters and sensitivity.
	/// </summary>
	void Start ()
    {
        stats = Communicator.GetInstance();
        level = PlayerPrefs.GetInt("currentLevel", 0);
        stats.level = level;
        player = vehicles[PlayerPrefs.GetInt("selectedVehicleId", 0)] ;
        // Level 99 takes a separate path: it uses start point 0 and levelTimes[0] without
        // activating a level parent, and enables FreeModeScript; LateUpdate also skips the
        // countdown for it.
        if (level != 99)
        {
            startPositions[level].parent.gameObject.SetActive(true);
            player.transform.position = startPositions[level].position;
            player.transform.rotation = startPositions[level].rotation;
            stats.levelTime = levelTimes[stats.level];
        }
        else
        {
            // With level 99, startPositions[0] is used directly and its parent is not activated
            // here.
            player.transform.position = startPositions[0].position;
            player.transform.rotation = startPositions[0].rotation;
            stats.levelTime = levelTimes[0];
            gameObject.GetComponent<FreeModeScript>().enabled = true;
        }

        SetControls();

        // The bloom component may not exist yet; if it is missing, Update keeps looking for it
        // each frame and applies the saved setting once it appears.
        if(FindObjectOfType<BloomOptimized>())
        {
            bloomScript = FindObjectOfType<BloomOptimized>();
        }
        if (PlayerPrefs.GetInt("isBloom", 0) == 1)
        {
            //Setting Bloom
            if (bloomScript != null)
            {
                bloomScript.enabled = true;
                bloomToggle.isOn = true;
            }

        }
        else
        {
            if (bloomScript != null)
            {
                bloomScript.enabled = false;
                bloomToggle.isOn = false;
            }
        }
        // Reference point for the countdown: remaining = levelTime + startTime -
        // timeSinceLevelLoad, so the clock starts here rather than at scene load.
        stats.startTime = Time.timeSinceLevelLoad;
        if (GameObject.FindGameObjectWithTag("AdsObject") != null)
        {
            adsObject = GameObject.FindGameObjectWithTag("AdsObject");
        }

        //Finish line particles for the respective car
        finishLineParticles = vehiclesFinishParticles[PlayerPrefs.GetInt("selectedVehicleId", 0)];
        
        // Asks the ads object to cache an interstitial; if the object isn't found yet, Update
        // calls this again once it appears.
        PreloadAds();  //For showing when the level gets completed.

        currentClipCountText.text = "" + stats.currentClipCount;
        totalBulletCountText.text =  "" + stats.totalBullets;

        totalHealthPacks.text = "" + PlayerPrefs.GetInt("HealthPacks", 0);
        senstivitySlider.value = PlayerPrefs.GetFloat("Senstivity", 3f);
        stats.senstivityValue = senstivitySlider.value;

        // Reveals the in-app purchase object five seconds in; WaitForSeconds uses scaled time, so
        // the wait stretches while timeScale is 0.
        StartCoroutine(EnableInAppObjectWithDelay(5f));
    }
	
	/// <summary>
	/// Polls for late-created objects only while they are still missing, so once found these
	/// lookups stop.
	/// </summary>
	void Update () {

        // Same bloom handling as Start, repeated here because the component can show up after
        // Start has finished.
        if(bloomScript == null)
        {
            if(FindObjectOfType<BloomOptimized>())
            {
                bloomScript = FindObjectOfType<BloomOptimized>();
                //Setting Bloom
                if (PlayerPrefs.GetInt("isBloom", 0) == 1)
                {
                    if (bloomScript != null)
                    {
                        bloomScript.enabled = true;
                        bloomToggle.isOn = true;
                    }
                }
                else
                {
                    if (bloomScript != null)
                    {
                        bloomScript.enabled = false;
                        bloomToggle.isOn = false;
                    }
                }
            }
        }
        // When the ads object turns up after Start, it is stored and an interstitial is cached
        // right away.
        if(adsObject == null)
        {
            if (GameObject.FindGameObjectWithTag("AdsObject") != null)
            {
                adsObject = GameObject.FindGameObjectWithTag("AdsObject");
                PreloadAds();
            }
        }
    }

    /// <summary>
    /// Runs the playing-state logic after other scripts' Update, so it sees this frame's health,
    /// kills and bullets.
    /// </summary>
    void LateUpdate()
    {
        if (stats.gameState == 0)
        {
            if (level != 99)
            {
                // Example: levelTime 120, startTime 2, timeSinceLevelLoad 50 gives 72 seconds
                // shown; the int cast truncates 71.6 to 71.
                timeRemaining.text = "" + (int)(stats.levelTime + stats.startTime - Time.timeSinceLevelLoad);
                timeRemainingValue = (stats.levelTime + stats.startTime - Time.timeSinceLevelLoad);
                // Running out of time counts as completion, not failure; gameState is set to 2
                // first so the block is skipped from the next frame on.
                if (timeRemainingValue <= 0)
                {
                    stats.gameState = 2;
                    ShowLevelCompletePanel();
                    player.SetActive(false);
                }
            }
            // When health drops to zero or below, the failed panel sets gameState to 3, so this
            // fires once per death until a revive resets it to 0.
            if (stats.targetHealth <= 0)
            {
                ShowLevelFailedPanel();
            }

            healthBar.value = stats.targetHealth;
            killsTextOnHUD.text = "" + stats.totalKills;
            headshotsTextOnHUD.text = "" + stats.totalHeadshots;
            currentClipCountText.text = "" + stats.currentClipCount;
            totalBulletCountText.text = "" + stats.totalBullets;

            // Alpha eases 10% of the way toward 1 - health/100 each frame. Example: health 40
            // gives a target of 0.6, so from alpha 0 the first frame reaches 0.06. At 100 or above
            // the overlay is left as it was.
            if(stats.targetHealth < 100)
            {
                tempColor = damageOverlay.color;
                tempColor = new Color(tempColor.r, tempColor.g, tempColor.b, Mathf.Lerp(tempColor.a, (1 - stats.targetHealth / 100f), 0.1f));
                damageOverlay.color = tempColor;
            }

            // The health button's Animation component is only switched when the 50 threshold is
            // crossed, not every frame.
            if(stats.targetHealth <= 50 )
            {
                if(!healthButton.enabled)
                {
                    healthButton.enabled = true;
                }
            }
            else if(stats.targetHealth > 50)
            {
                if (healthButton.enabled)
                {
                    healthButton.enabled = false;
                }
            }

            // At 20 or fewer reserve bullets the add-bullets animation and low-ammo text come on
            // together; above 20 both go off.
            if (stats.totalBullets <= 20)
            {
                if(!addBulletsButton.enabled)
                {
                    addBulletsButton.enabled = true;
                    lowAmmoText.SetActive(true);
                }
            }
            else if(stats.totalBullets > 20)
            {
                if(addBulletsButton.enabled)
                {
                    addBulletsButton.enabled = false;
                    lowAmmoText.SetActive(false);
                }
            }
        } 
    }
    /// <summary>
    /// Hides the HUD, plays the car's finish effect and locks gameState at 2, then shows the
    /// complete panel after 3 seconds of scaled time.
    /// </summary>
    public void FinishLineCrossed()
    {
        HUD.SetActive(false);
        finishLineParticles.SetActive(true);
        stats.gameState = 2;
        StartCoroutine(WaitAndShowLevelComplete(3f)); //wait for 3 seconds and then display level complete
    }
    /// <summary>
    /// Posts leaderboard scores, shows an ad in level 99, then freezes time; other methods such as
    /// ShowShop and ShowRewardedVidelAd reuse this as their pause step.
    /// </summary>
    public  void PauseButtonPressed()
    {
        PostScoresToLeaderboards();
        if (level == 99)
        {
            ShowPauseMenuAd();
        }
        stats.gameState = 1;
        pausePanel.SetActive(true);
        // Recorded so ResumeButtonPressed can work out how much time passed while paused.
        pauseStartTime = Time.timeSinceLevelLoad;
        actionCamera.SetActive(false);
        // With timeScale 0, physics and scaled timers stop; Resume, Home, Restart, NextLevel and a
        // revive all set it back to 1.
        Time.timeScale = 0;
    }
    /// <summary>
    /// Undoes PauseButtonPressed: restores time and gameState 0, hides the pause panel and turns
    /// the action camera back on.
    /// </summary>
    public  void ResumeButtonPressed()
    {
        Time.timeScale = 1;
        stats.gameState = 0;
        pausePanel.SetActive(false);
        // Moves startTime forward by the difference in timeSinceLevelLoad between pause and
        // resume, keeping the remaining-time formula in LateUpdate continuous.
        stats.startTime += (Time.timeSinceLevelLoad - pauseStartTime);
        actionCamera.SetActive(true);
    }
    /// <summary>
    /// Clears the shared stats instance before loading scene 1 so the next run starts from a new
    /// one.
    /// </summary>
    public  void HomeButtonPressed()
    {
        // timeScale is global and survives a scene load, so it is set back to 1 before leaving a
        // paused or failed state.
        Time.timeScale = 1;
        stats.DestroyInstance();
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Reloads the current scene with new stats, after resetting timeScale for the same reason as
    /// HomeButtonPressed.
    /// </summary>
    public  void RestartButtonPressed()
    {
        Time.timeScale = 1;
        stats.DestroyInstance();
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Moves the saved level index on by one and loads the scene that GetLevelIds left in
    /// stats.sceneId.
    /// </summary>
    public void NextLevelPressed()
    {
        // At stored index 27 nothing is advanced, and the scene from the current stats.sceneId is
        // loaded again.
        if(PlayerPrefs.GetInt("LevelIdInArray", 0) != 27)
        {
            stats.GetLevelIds((PlayerPrefs.GetInt("LevelIdInArray", 0) + 1));
            PlayerPrefs.SetInt("currentLevel", stats.level);
            PlayerPrefs.SetInt("LevelIdInArray", PlayerPrefs.GetInt("LevelIdInArray", 0) + 1);
            PlayerPrefs.Save();
        }
        // sceneId is copied before DestroyInstance so the value is in hand before the instance is
        // torn down.
        int tempSceneId = stats.sceneId;
        Time.timeScale = 1;
        stats.DestroyInstance();
        Application.LoadLevel(tempSceneId);
    }

    /// <summary>
    /// Reason 2 tells RewardedVideoCallbackWithSuccess to revive the player.
    /// </summary>
    public void ContinueUsingRewardedVideoPressed()
    {
        ShowRewardedVidelAd(2); //2 is for reviving after the level failed.
    }
    /// <summary>
    /// Spends 2 gems to revive through the same path a rewarded video uses; with fewer than 2 gems
    /// it opens the video offer panel instead.
    /// </summary>
    public void ContinueUsingGemPressed()
    {
        // The check comes before the subtraction, so the gem count never goes below zero here.
        if(PlayerPrefs.GetInt("Gems", 0) >= 2)
        {
            PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems", 0) - 2);
            PlayerPrefs.Save();
            RewardedVideoCallbackWithSuccess(2);
        }
        else
        {
            continueUsingVideoPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Delays the complete panel using scaled time, so a pause during the wait delays it further.
    /// </summary>
    public IEnumerator WaitAndShowLevelComplete(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        ShowLevelCompletePanel();
    }
    /// <summary>
    /// Displays the level complete panel.
    /// </summary>
    public void ShowLevelCompletePanel()
    {
        // Players who have made a purchase (isInappDone 1) skip the level-complete ad.
        if (PlayerPrefs.GetInt("isInappDone", 0) == 0)
        {
            StartCoroutine(ShowLevelCompleteAd(0.7f));
        }
        PostScoresToLeaderboards();
        stats.GetLevelIds(PlayerPrefs.GetInt("LevelIdInArray", 0));
        // startTime + levelTime - timeRemainingValue equals timeSinceLevelLoad at the last
        // LateUpdate. Example: startTime 2, levelTime 120 and 45 s left show 77.
        levelCompletionText.text = "" + (int)(stats.startTime + stats.levelTime - timeRemainingValue);
        tempCash = 0;
        // The key joins level and sceneId, so first-clear status is tracked per level in each
        // scene.
        if (PlayerPrefs.GetInt( "LevelComplete" + stats.level + stats.sceneId, 0) == 0) //Checking if it completed for the first time
        {
            // First clear earns a base of 400. Example: 3 headshots, 10 kills and 77 s give 400 +
            // 30 + 50 + 77 = 557.
            tempCash = 400 + stats.totalHeadshots * 10 + stats.totalKills * 5 + (int)(stats.startTime + stats.levelTime - timeRemainingValue);
            PlayerPrefs.SetInt("LevelComplete" + stats.level + stats.sceneId, 1);
            // Points stats at the next index only long enough to build the Unlocked key from its
            // level and sceneId, then the call below sets it back to the current index.
            stats.GetLevelIds(PlayerPrefs.GetInt("LevelIdInArray", 0) + 1 );
            PlayerPrefs.SetInt("Unlocked" + stats.level + stats.sceneId, 1);
            PlayerPrefs.Save();
            stats.GetLevelIds(PlayerPrefs.GetInt("LevelIdInArray", 0) );//To reset it back
        }
        else
        {
            tempCash = 200 + stats.totalHeadshots * 10 + stats.totalKills * 5 + (int)(stats.startTime + stats.levelTime - timeRemainingValue);
        }
        cashBonusText.text = "" + tempCash;
        totalKills.text = "" + stats.totalKills;
        totalHeadShots.text = "" + stats.totalHeadshots;

        // The reward is added to saved cash at once; a later 2x reward adds tempCash a second
        // time.
        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + tempCash);
        PlayerPrefs.Save();

        // The 2x button only appears when the ads object reports a rewarded video; with no ads
        // object it stays hidden.
        if (CheckIfRewardedVideoIsAvailable())
        {
            money2xButton.SetActive(true);
        }
        levelCompletePanel.SetActive(true);

        //Achievement for completing the first level
        if (stats.level == 1 && PlayerPrefs.GetInt( "YOUR_ACHIEVEMENT_ID_FIRST_LEVEL", 0) == 0)
        {
            // Posts the first-level achievement once; the matching PlayerPrefs flag stops it from
            // being posted again.
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_FIRST_LEVEL", 100f);
            PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_FIRST_LEVEL", 1);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Ends a run on death: credits a smaller reward, sets gameState 3, freezes time and shows the
    /// failed panel, offering a continue only when a rewarded video is ready.
    /// </summary>
    public void ShowLevelFailedPanel()
    {
        // Skipped for players who have made a purchase, as on the complete panel.
        if (PlayerPrefs.GetInt("isInappDone", 0) == 0)
        {
            StartCoroutine(ShowGameOverAd(0f));
        }
        PostScoresToLeaderboards();
        // Base 50 plus the same kill, headshot and elapsed-time terms as a clear. Example: 2
        // headshots, 6 kills, 40 s give 50 + 20 + 30 + 40 = 140.
        tempCash = 50 + stats.totalHeadshots * 10 + stats.totalKills * 5 + (int)(stats.startTime + stats.levelTime - timeRemainingValue);

        cashBonushText_GameOver.text = "" + tempCash;
        killsText_GameOver.text = "" + stats.totalKills;
        headshotsText_GameOver.text = "" + stats.totalHeadshots;

        // Credited now and kept in tempCash so a revive can take exactly this amount back.
        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + tempCash);
        PlayerPrefs.Save();

        // gameState 3 stops LateUpdate from calling this again every frame while health stays at
        // or below zero.
        stats.gameState = 3;
        actionCamera.SetActive(false);
        Time.timeScale = 0;
        levelFailedText.text = "";
        HUD.SetActive(false);
        levelFailedPanel.SetActive(true);
        // continueButton is set both ways so a button shown in an earlier failure doesn't stay
        // visible without an available video.
        if (CheckIfRewardedVideoIsAvailable())
        {
            continueButton.SetActive(true);
        }
        else
        {
            continueButton.SetActive(false);
        }
    }


    /// <summary>
    /// Handles a successful reward: reason 2 revives a failed player, except in level 99, and
    /// reason 3 doubles the level-complete cash; any other reason does nothing.
    /// </summary>
    public void RewardedVideoCallbackWithSuccess(int reason)
    {
        if (reason == 2 && level != 99)
        {
            // Takes back the game-over cash credited by ShowLevelFailedPanel, since the run
            // carries on instead of ending.
            PlayerPrefs.SetInt("totalCash", 
                PlayerPrefs.GetInt("totalCash", 0) 
                - tempCash);
            PlayerPrefs.Save();
            // A revive sets health to 130, above the 100 used elsewhere; while it stays at 100 or
            // more the damage overlay isn't updated and UseHealthPack refuses to heal.
            stats.targetHealth = 130;
            stats.gameState = 0;
            Time.timeScale = 1;
            HUD.SetActive(true);
            levelFailedPanel.SetActive(false);
            pausePanel.SetActive(false);
            actionCamera.SetActive(true);
            if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_REVIVE",
                0) == 0)
            {
                GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_REVIVE", 
                    100f);
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_REVIVE", 
                    1);
                PlayerPrefs.Save();
            }
        }else if (reason == 3) //For level complete
        {
            Debug.Log("TempCash in Reason 3 : " + tempCash);
            // The panel shows twice the first reward, while saved cash only gets tempCash once
            // more, because the first share was credited on the complete panel. Example: a
            // tempCash of 557 shows 1114.
            cashBonusText.text = "" + (tempCash + tempCash);
            PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + tempCash);
            PlayerPrefs.Save();
            money2xButton.SetActive(false);
            //Achievement unlocked
            if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_DOUBLE_CASH",
                    0) == 0)
            {
                GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_DOUBLE_CASH", 
                    100f);
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_DOUBLE_CASH",
                    1);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// These three only store the chosen control type (0 on-screen, 1 tilt, 2 steering wheel) and
    /// save it.
    /// </summary>
    public void OnScreenControls()
    {
        PlayerPrefs.SetInt("ControlType", 0);
        PlayerPrefs.Save();
    }

    public void TiltControls()
    {
        PlayerPrefs.SetInt("ControlType", 1);
        PlayerPrefs.Save();
    }

    public void SteeringWheelControls()
    {
        PlayerPrefs.SetInt("ControlType", 2);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Shows the level-complete ad after a short scaled delay, then freezes time. If no ads object
    /// can be found, time is still frozen.
    /// </summary>
    public IEnumerator ShowLevelCompleteAd(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (adsObject == null)
        {
            adsObject = GameObject.FindGameObjectWithTag("AdsObject");
            if (adsObject != null)
            {
                adsObject.SendMessage("ShowAdsLevelComplete");
            }
        }
        else
        {
            adsObject.SendMessage("ShowAdsLevelComplete");
        }
        // Runs whether or not an ad was sent, so the complete panel is always left with timeScale
        // 0 until a button resets it.
        Time.timeScale = 0;
    }
    /// <summary>
    /// Same lookup-then-send pattern as the complete ad, but it doesn't touch timeScale, which
    /// ShowLevelFailedPanel has already set to 0.
    /// </summary>
    public IEnumerator ShowGameOverAd(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (adsObject == null)
        {
            adsObject = GameObject.FindGameObjectWithTag("AdsObject");
            if (adsObject != null)
            {
                adsObject.SendMessage("ShowAdsGameOver");
            }
        }
        else
        {
            adsObject.SendMessage("ShowAdsGameOver");
        }
    }
    /// <summary>
    /// Tries the tagged lookup again when no ads object is stored; if none exists, no ad is shown.
    /// </summary>
    public void ShowPauseMenuAd() //For free mode
    {   
        if (adsObject == null)
        {
            adsObject = GameObject.FindGameObjectWithTag("AdsObject");
            if (adsObject != null)
            {
                adsObject.SendMessage("ShowAdsOnPauseGame");
            }
        }
        else
        {
            adsObject.SendMessage("ShowAdsOnPauseGame");
        }
    }

    #region AdsIntegrationCallback

    /// <summary>
    /// Preloads an interstitial ad for showing later, like after the level is complete.
    /// </summary>
    public void PreloadAds()
    {
        // Falls back to a tagged lookup when nothing is stored; if nothing is found, caching is
        // simply skipped.
        if (adsObject == null)
        {
            adsObject = GameObject.FindGameObjectWithTag("AdsObject");
            if (adsObject != null)
            {
                adsObject.SendMessage("CacheInterstitialNew");
            }
        }
        else
        {
            adsObject.SendMessage("CacheInterstitialNew");
        }
    }

    /// <summary>
    /// Checks the reward has available.
    /// </summary>
    /// <returns><c>true</c>, if reward has available was checked, <c>false</c> otherwise.</returns>
    public bool CheckIfRewardedVideoIsAvailable()
    {
        // With no ads object this returns false, which hides the continue and 2x buttons.
        if (adsObject != null)
        {
            return adsObject.GetComponent<AllAdsIntegrations>().HasSRewardedVideo();
        }
        return false;
    }

    /// <summary>
    /// Shows the reward video ad.
    /// </summary>
    public void ShowRewardedVidelAd( int reason)
    {
        // Pauses before the video so gameplay and timers stop while it plays. The reason is also
        // saved in PlayerPrefs under reasonForAd before the request is sent.
        PauseButtonPressed();
        PlayerPrefs.SetInt("reasonForAd", reason);
        PlayerPrefs.Save();
        adsObject.SendMessage("ShowRewardedVideo");
    }

    #endregion

    #region Controls
    /// <summary>
    /// Reads the saved control type (0 when missing) and writes the same value back through the
    /// matching setter; values other than 0, 1 and 2 are left untouched.
    /// </summary>
    public void SetControls()
    {
        switch (PlayerPrefs.GetInt("ControlType"))
        {
            case 0:
                OnScreenControls();
                break;
            case 1:
                TiltControls();
                break;
            case 2:
                SteeringWheelControls();
                break;
        }
    }


    #endregion

    #region SoundOption

    /// <summary>
    /// Sets the volume of the background music to On or Off.
    /// </summary>
    public void SetMusic()
    {
        // Applies the toggle to the volume at once and saves it; Awake reads this key back on the
        // next scene load.
        if (musicToggle.isOn)
        {
            PlayerPrefs.SetInt("isMusicOn", 1);
            music.volume = 0.5f;
        }
        else if (!musicToggle.isOn)
        {
            PlayerPrefs.SetInt("isMusicOn", 0);
            music.volume = 0;
        }
        PlayerPrefs.Save();
    }
    #endregion

    #region ShadowOption

    /// <summary>
    /// Sets the shadow setting to hard or off.
    /// </summary>
    public void SetShadows()
    {
        // Keeps hard shadows and the projector mutually exclusive, as in Awake, and saves the
        // choice.
        if (shadowsToggle.isOn)
        {
            directionalLight.shadows = LightShadows.Hard;
            shadowsToggle.isOn = true;
            PlayerPrefs.SetInt("isShadow", 1);
            PlayerPrefs.Save();
            shadowProjector.SetActive(false);
        }
        else
        {
            directionalLight.shadows = LightShadows.None;
            shadowsToggle.isOn = false;
            PlayerPrefs.SetInt("isShadow", 0);
            PlayerPrefs.Save();
            shadowProjector.SetActive(true);
        }
    }
    #endregion

    #region Bloom

    /// <summary>
    /// Sets the Bloom (PostProcess Effect) to On or Off.
    /// </summary>
    public void SetBloom()
    {
        // The choice is only applied and saved when a bloom component was found; otherwise the
        // toggle changes but nothing is stored.
        if (bloomToggle.isOn)
        {
            //Setting Bloom
            if (bloomScript != null)
            {
                bloomScript.enabled = true;
                bloomToggle.isOn = true;
                PlayerPrefs.SetInt("isBloom", 1);
                PlayerPrefs.Save();
            }

        }
        else
        {
            if (bloomScript != null)
            {
                bloomScript.enabled = false;
                bloomToggle.isOn = false;
                PlayerPrefs.SetInt("isBloom", 0);
                PlayerPrefs.Save();
            }
        }
    }
    #endregion


    #region Senstivity

    /// <summary>
    /// Saves the slider value and pushes it into stats at once; Start restores it with a default of
    /// 3.
    /// </summary>
    public void SenstivitySliderValueChanged()
    {
        PlayerPrefs.SetFloat("Senstivity", senstivitySlider.value);
        PlayerPrefs.Save();
        stats.senstivityValue = senstivitySlider.value;
    }

    #endregion

    #region ShopStuff
    /// <summary>
    /// Purchase packs of bullets with gold, the id priority is like 1<2<3 etc.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void PurchaseBulletPackWithCoins(int id)
    {
        // Ids 1, 2 and 3 cost 100, 220 and 460 cash for 20, 50 and 100 bullets. Any other id, or
        // too little cash, changes nothing.
        switch (id)
        {
            case 1:
                if (PlayerPrefs.GetInt("totalCash", 0) >= 100)
                {
                    PlayerPrefs.SetInt("totalCash",
                        PlayerPrefs.GetInt("totalCash", 0) - 100);
                    PlayerPrefs.SetInt("TotalBullets",
                        PlayerPrefs.GetInt("TotalBullets", 0) + 20);
                    PlayerPrefs.Save();
                    UpdateAllValues();
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("totalCash", 0) >= 220)
                {
                    PlayerPrefs.SetInt("totalCash",
                        PlayerPrefs.GetInt("totalCash", 0) - 220);
                    PlayerPrefs.SetInt("TotalBullets",
                        PlayerPrefs.GetInt("TotalBullets", 0) + 50);
                    PlayerPrefs.Save();
                    UpdateAllValues();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("totalCash", 0) >= 460)
                {
                    PlayerPrefs.SetInt("totalCash",
                        PlayerPrefs.GetInt("totalCash", 0) - 460);
                    PlayerPrefs.SetInt("TotalBullets",
                        PlayerPrefs.GetInt("TotalBullets", 0) + 100);
                    PlayerPrefs.Save();
                    UpdateAllValues();
                }
                break;
        }
    }

    /// <summary>
    /// Purchases the health pack with coins.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void PurchaseHealthPackWithCoins(int id)
    {
        // Ids 1, 2 and 3 cost 100, 290 and 480 cash for 1, 3 and 5 health packs; the cash check
        // comes first, so cash can't go below zero here.
        switch (id)
        {
            case 1:
                if (PlayerPrefs.GetInt("totalCash", 0) >= 100)
                {
                    PlayerPrefs.SetInt("totalCash",
                        PlayerPrefs.GetInt("totalCash", 0) - 100);
                    PlayerPrefs.SetInt("HealthPacks",
                        PlayerPrefs.GetInt("HealthPacks", 0) + 1);
                    PlayerPrefs.Save();
                    UpdateAllValues();
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("totalCash", 0) >= 290)
                {
                    PlayerPrefs.SetInt("totalCash",
                        PlayerPrefs.GetInt("totalCash", 0) - 290);
                    PlayerPrefs.SetInt("HealthPacks",
                        PlayerPrefs.GetInt("HealthPacks", 0) + 3);
                    PlayerPrefs.Save();
                    UpdateAllValues();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("totalCash", 0) >= 480)
                {
                    PlayerPrefs.SetInt("totalCash",
                        PlayerPrefs.GetInt("totalCash", 0) - 480);
                    PlayerPrefs.SetInt("HealthPacks",
                        PlayerPrefs.GetInt("HealthPacks", 0) + 5);
                    PlayerPrefs.Save();
                    UpdateAllValues();
                }
                break;
        }
    }

    /// <summary>
    /// Shows the shop.
    /// </summary>
    public void ShowShop()
    {
        // Refreshes the cash label before pausing so the shop opens with the current balance.
        totalCash.text = "" + PlayerPrefs.GetInt("totalCash", 0);
        PauseButtonPressed();
        shopPanel.SetActive(true);
    }

    /// <summary>
    /// Heals to 100 using one saved health pack. With no packs, or health already at 100 or more,
    /// it opens the shop instead.
    /// </summary>
    public void UseHealthPack()
    {
        // The health < 100 check also blocks use right after a revive to 130.
        if(PlayerPrefs.GetInt("HealthPacks", 0) > 0 && stats.targetHealth < 100)
        {
            PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks", 0) - 1);
            PlayerPrefs.Save();
            stats.targetHealth = 100;

            //Health UI stuff
            UpdateAllValues();
            ResetDamageOverlay();

            //Use the health pack achievement
            if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_USE_HEALTHPACK", 0)
                == 0)
            {
                
                GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_USE_HEALTHPACK",
                    100f);
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_USE_HEALTHPACK", 
                    1);
                PlayerPrefs.Save();
            }
        }
        else
        {
            // ShowShop pauses the game, so tapping heal without a usable pack also freezes play.
            ShowShop();
        }
    }
    /// <summary>
    /// Copies the saved bullets, cash and health packs into the HUD and shop labels.
    /// </summary>
    public void UpdateAllValues()
    {
        totalBulletCountText.text = PlayerPrefs.GetInt("TotalBullets", 0) + "";
        totalCash.text = PlayerPrefs.GetInt("totalCash", 0) + "";
        // The in-memory reserve is replaced by the saved TotalBullets value, so bought bullets
        // reach gameplay through this line.
        stats.totalBullets = PlayerPrefs.GetInt("TotalBullets", 0);
        totalHealthPacks.text = PlayerPrefs.GetInt("HealthPacks", 0) + "";
    }

    /// <summary>
    /// Sets the damage overlay's alpha from the current health.
    /// </summary>
    public void ResetDamageOverlay()
    {
        // Sets alpha straight to 1 - health/100 with no easing. After a heal to 100 it is 0, which
        // hides the overlay at once.
        tempColor = new Color(tempColor.r, tempColor.g, tempColor.b, (1 - stats.targetHealth / 100f));
        damageOverlay.color = tempColor;
    }
    #endregion

    #region InAppPurchaseCallBacks
    /// <summary>
    /// Credits cash by product id (purchase_1 2000, purchase_2 6400, purchase_3 16000) and sets
    /// isInappDone, which turns off the complete and game-over ads.
    /// </summary>
    public void OnPurchaseSuccessful(Sdkbox.Product purchasedProduct)
    {
        switch (purchasedProduct.id) {
            case "purchase_1":
                PlayerPrefs.SetInt("totalCash", 
                    PlayerPrefs.GetInt("totalCash", 0) 
                    + 2000);

                // Saved together with the cash so both survive a restart of the app.
                PlayerPrefs.SetInt("isInappDone", 1);
                PlayerPrefs.Save();
                UpdateAllValues();

                // All three products share this first-purchase achievement; its flag makes sure it
                // is posted once.
                if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE", 0)
                    == 0)
                {
                    GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE", 
                        100f);
                    PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE", 
                        1);
                    PlayerPrefs.Save();
                }

                break;
            case "purchase_2":
                PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) 
                    + 6400);
                PlayerPrefs.SetInt("isInappDone", 1);
                PlayerPrefs.Save();
                UpdateAllValues();
                if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE", 0)
                    == 0)
                {
                    GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE",
                        100f);
                    PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE", 
                        1);
                    PlayerPrefs.Save();
                }
                break;
            case "purchase_3":
                PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) 
                    + 16000);
                PlayerPrefs.SetInt("isInappDone", 1);
                PlayerPrefs.Save();
                UpdateAllValues();
                if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE", 0)
                    == 0)
                {
                    GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE", 
                        100f);
                    PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_FIRST_PURCHASE", 
                        1);
                    PlayerPrefs.Save();
                }
                break;
            // Unknown product ids are ignored: no cash and no flag.
            default:
                break;
        }
    }
    /// <summary>
    /// The remaining store callbacks only log or do nothing; they change no game state.
    /// </summary>
    public void OnPurchaseFailed(Sdkbox.Product failedProduct, string message)
    {
        Debug.Log("PurchaseCallBack - purchaseFailed : product : "+ failedProduct.id + " : message : " + message);
    }

    public void Restored(Sdkbox.Product restoredProduct)
    {
        Debug.Log("PurchaseCallBack - Restored : product : " + restoredProduct.id);
    }

    public void OnRestoreComplete(bool result, string message)
    {
        Debug.Log("PurchaseCallBack - RestoreComplete : bool : " + result + " : message : " + message);
    }

    public void OnProductListRequestSuccessful(Sdkbox.Product [] listOfProducts)
    {
        for(int i = 0;i<listOfProducts.Length; i++)
        {
            Debug.Log("PurchaseCallBack - productListSuccessful : product : " + listOfProducts[i].id);
        }
    }

    public void OnProductListRequestFailed(string message)
    {
        Debug.Log("PurchaseCallBack - purchaseListFailed :  message : " + message);        
    }

    /// <summary>
    /// Left empty, so store start-up and cancelled purchases have no effect on the game.
    /// </summary>
    public void OnInitializedIAP(bool result)
    {
    }

    public void OnCanceledIAP(Sdkbox.Product product)
    {
    }
    #endregion



    /// <summary>
    /// Display JUST HEAD SHOT on hud.
    /// </summary>
    public void AnnounceHeadShot()
    {
        // Plays the announcer clip, then restarts the HUD animation and adds one to the lifetime
        // headshot count.
        headShotAnnouncer.PlayOneShot(headShotAnnouncer.clip);
        // Stop followed by Play restarts the animation from the beginning even if it is still
        // running.
        headshotsTextOnHUD.gameObject.GetComponent<Animation>().Stop();
        headshotsTextOnHUD.gameObject.GetComponent<Animation>().Play();
        // The lifetime total in PlayerPrefs is separate from stats.totalHeadshots; the
        // leaderboards and the headshot achievements read this one.
        PlayerPrefs.SetInt("Headshots", PlayerPrefs.GetInt("Headshots", 0) + 1);
        PlayerPrefs.Save();
        UpdateZombieHeadshotsAchievementProgress(PlayerPrefs.GetInt("Headshots", 0));
    }

    /// <summary>
    /// Displays +1 Kills on the hud.
    /// </summary>
    public void BodyShot()
    {
        // Restarts the kills animation and adds one to the lifetime kill count, which then drives
        // the kill achievements.
        killsTextOnHUD.gameObject.GetComponent<Animation>().Stop();
        killsTextOnHUD.gameObject.GetComponent<Animation>().Play();
        // Saved on every kill so the leaderboard and achievement progress reflect it even if the
        // session ends suddenly.
        PlayerPrefs.SetInt("kills", PlayerPrefs.GetInt("kills", 0) + 1);
        PlayerPrefs.Save();
        UpdateZombieKillsAchievementProgress(PlayerPrefs.GetInt("kills", 0));
    }

    /// <summary>
    /// Call this when zombie hits the player.
    /// </summary>
    public void Hit()
    {
        // Places at most one claw mark per hit, using the first free overlay in array order; if
        // none is free, the hit shows nothing.
        for(int i = 0;i< clawOverlays.Length; i++)
        {
            if(clawOverlays[i].canBeUsed)
            {
                clawOverlays[i].PlaceClawMark();
                break;
            }
        }
    }

    #region Score Upload

    /// <summary>
    /// Posts lifetime totals, not this run's counts; this is called on pause, on level complete and
    /// on level failure.
    /// </summary>
    public void PostScoresToLeaderboards()
    {
        GPGSScript.PostScoreToLeaderboard("YOUR_LEADERBOARD_ID_HEADSHOTS", 
            PlayerPrefs.GetInt("Headshots", 0));

        GPGSScript.PostScoreToLeaderboard("YOUR_LEADERBOARD_ID_KILLS", 
            PlayerPrefs.GetInt("kills", 0));
    }

    #endregion

    #region AchievementStuff

    /// <summary>
    /// Updates the zombie kills achievements.
    /// </summary>
    /// <param name="killCount">Kill count.</param>
    public void UpdateZombieKillsAchievementProgress(  int killCount)
    {
        //First Kill achievement
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_FIRST_KILL", 0)
            == 0)
        {
            // Posted on the first call, since any kill meets it, then its flag stops any repeat.
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_FIRST_KILL", 100f);
            PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_FIRST_KILL", 1);
            PlayerPrefs.Save();
        }

        //Second - Kill Progress milestone 25
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_KILLS_25", 0)
            == 0)
        {
            // Each tier posts a percentage of its target from the saved kill count; the killCount
            // argument is not read. Example: 10 kills give 40 toward 25 and about 13.3 toward 75.
            float progress =
                PlayerPrefs.GetInt("kills", 0)
                /
                25f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_KILLS_25", progress);
            // Once a tier reaches 100 its flag is set and later calls skip it, so values above 100
            // are posted at most once.
            if(progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_KILLS_25", 1);
                PlayerPrefs.Save();
            }
        }

        //Kill Counts of 75
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_KILLS_75", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("kills", 0)
                /
                75f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_KILLS_75", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_KILLS_75", 1);
                PlayerPrefs.Save();
            }
        }

        //Kill counts of 150
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_KILLS_150", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("kills", 0)
                /
                150f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_KILLS_150", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_KILLS_150", 
                    1);
                PlayerPrefs.Save();
            }
        }
        //Killcounts 250
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_KILLS_250", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("kills", 0)
                /
                250f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_KILLS_250", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_KILLS_250", 
                    1);
                PlayerPrefs.Save();
            }
        }
        //Kill counts of 450
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_KILLS_450", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("kills", 0)
                /
                450f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_KILLS_450", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_KILLS_450", 
                    1);
                PlayerPrefs.Save();
            }
        }
        //Kill counts of 750
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_KILLS_750", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("kills", 0)
                /
                750f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_KILLS_750", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_KILLS_750", 1);
                PlayerPrefs.Save();
            }
        }
        //Kill counts of 1000
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_KILLS_1000", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("kills", 0)
                /
                1000f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_KILLS_1000", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_KILLS_1000", 
                    1);
                PlayerPrefs.Save();
            }
        }
        //Kill counts of 5000
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_KILLS_5000", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("kills", 0)
                /
                5000f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_KILLS_5000", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_KILLS_5000", 
                    1);
                PlayerPrefs.Save();
            }
        }
    }
    /// <summary>
    /// Updates the zombie headshots achievements.
    /// </summary>
    /// <param name="headshots">Headshots.</param>
    public void UpdateZombieHeadshotsAchievementProgress(  int headshots)
    {
        //Headshot counts of 50
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_50", 0)
            == 0)
        {
            // Works like the kill tiers, using the saved headshot count. Example: 30 headshots
            // give 60 toward 50 and 20 toward 150.
            float progress =
                PlayerPrefs.GetInt("Headshots", 0)
                /
                50f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_HEADSHOTS_50", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_50", 1);
                PlayerPrefs.Save();
            }
        }
        //Headshot counts of 150
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_150", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("Headshots", 0)
                /
                150f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_HEADSHOTS_150", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_150", 1);
                PlayerPrefs.Save();
            }
        }
        //Headshot counts of 200
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_200", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("Headshots", 0)
                /
                200f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_HEADSHOTS_200", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_200", 
                    1);
                PlayerPrefs.Save();
            }
        }
        //Headshot counts of 350
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_350", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("Headshots", 0)
                /
                350f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_HEADSHOTS_350", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_350", 
                    1);
                PlayerPrefs.Save();
            }
        }
        //Headshot counts of 500
        if (PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_500", 0)
            == 0)
        {
            float progress =
                PlayerPrefs.GetInt("Headshots", 0)
                /
                500f
                * 100;
            GPGSScript.PostAchievementProgress("YOUR_ACHIEVEMENT_ID_HEADSHOTS_500", progress);
            if (progress >= 100)
            {
                PlayerPrefs.SetInt("YOUR_ACHIEVEMENT_ID_HEADSHOTS_500", 
                    1);
                PlayerPrefs.Save();
            }
        }
    }
    #endregion
    /// <summary>
    /// Activates the in-app purchase object once after the given scaled delay; Start calls it with
    /// 5 seconds.
    /// </summary>
    private IEnumerator EnableInAppObjectWithDelay(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        inappObject.SetActive(true);
    }
}
