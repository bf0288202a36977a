/*
 * Runs timed ads in free mode. The first ad comes 180 s after level start and later ones every 300
 * s, each after a visible countdown. It reaches the ad manager only through the object tagged
 * AdsObject by SendMessage. It stores reason 2 in PlayerPrefs, and the manager passes that reason
 * back to the scene script when a reward arrives.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class FreeModeScript : MonoBehaviour {
    bool isDoneFirst;
    public Text adNotificationText;
    private float startTime;

    public GameObject adsObject;
    int counter = 5;
	// Use this for initialization
	void Start () {
        startTime = Time.timeSinceLevelLoad;

        adsObject = GameObject.FindGameObjectWithTag("AdsObject");
        PreLoadAds();
	}
    void Update()
    {
        // The ad object may not exist at Start, so the lookup is retried each frame, and caching
        // starts as soon as the object is found.
        if (adsObject == null)
        {
            adsObject = GameObject.FindGameObjectWithTag("AdsObject");
            if (adsObject != null)
            {
                PreLoadAds();
            }
        }

       if(!isDoneFirst)
        {
           if(startTime+180<Time.timeSinceLevelLoad)
            {
                isDoneFirst = true;
                StartCoroutine("CallForAd");
                // startTime resets when the countdown starts, so the next 300 s interval includes
                // the countdown.
                startTime = Time.timeSinceLevelLoad;
            }
        }
       else if(startTime+300<Time.timeSinceLevelLoad)
        {
            StartCoroutine("CallForAd");
            startTime = Time.timeSinceLevelLoad;
        }
    }
    /// <summary>
    /// Counts down by restarting itself. Each run waits 1 s; the first five runs show "Ad in ... 4"
    /// down to 0, and the sixth hides the panel and shows the ad, about 6 s in all. The counter
    /// then returns to 5 for the next cycle.
    /// </summary>
    IEnumerator CallForAd()
    {
        yield return new WaitForSeconds(1);
        if (counter > 0)
        {
            adNotificationText.gameObject.transform.parent.gameObject.SetActive(true);
            counter--;
            adNotificationText.text = "Ad in ... " + counter;
            StartCoroutine("CallForAd");
        }
        else
        {
            adNotificationText.gameObject.transform.parent.gameObject.SetActive(false);
            ShowAd();
            counter = 5;
        }
    }
    public void ShowAd()
    {
        ShowRewardedVidelAd(2);
    }
    public void ShowRewardedVidelAd(int reason)
    {
        // Saved before the ad is requested, so the reason is already stored when the reward is
        // delivered.
        PlayerPrefs.SetInt("reasonForAd", reason);
        PlayerPrefs.Save();
        adsObject.SendMessage("ShowFreeModeAd");
    }
    public void PreLoadAds()
    {
        if (adsObject != null)
        {
            adsObject.SendMessage("CacheInterstitialNew");
        }
    }
    
}
