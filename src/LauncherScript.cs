/*
 * Seeds first-run preferences, activates Google Play Games and signs the local user in, then
 * handles the play, language and click-sound buttons.
 */
using UnityEngine;
using GooglePlayGames;

public class LauncherScript : MonoBehaviour {

    public AudioSource clickSoundSource;
	void Start() {
        
        // 99 is the fallback for a missing CanSpin key, so CanSpin becomes 1 only when no value is
        // stored yet.
        if (PlayerPrefs.GetInt("CanSpin", 99) == 99)
        {

            PlayerPrefs.SetInt("CanSpin", 1);
            PlayerPrefs.Save();
        }


        GooglePlayGames.PlayGamesPlatform.Activate();
        // The sign-in result is only logged, and nothing else here waits for it.
        Social.localUser.Authenticate((bool success) => {
            
            if (success)
            {
                Debug.Log("Social Launcher You've successfully logged in");

            }
            else
            {
                Debug.Log("Social Launcher Login failed for some reason");

            }


        });
        if (PlayerPrefs.GetInt("isFirstTime", 0) == 0)
        {
            PlayerPrefs.SetInt("TotalBullets", 80);
            PlayerPrefs.SetInt("isFirstTime", 1);
            PlayerPrefs.Save();
        }
        
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void PlayButtonPressed()
    {
        Application.LoadLevel(1);
    }

    public void SetLanguageId(int id)
    {
        // LanguageScript reads this index back under the same SelectedLanguage key.
        PlayerPrefs.SetInt("SelectedLanguage", id);
        PlayerPrefs.Save();
    }
    public void PlaySound()
    {
        clickSoundSource.Play();
    }
}
