using UnityEngine;

/// <summary>
/// Fires the gun: each shot takes one round from the clip and from the bullets, and the clip is
/// filled from the bullets at start, whenever it runs dry and when a shot finds it empty.
/// </summary>
public class GunHanddle : MonoBehaviour {

    public int clipSize = 5;
    private Communicator stats;

	// Use this for initialization
	void Start () {
        stats = Communicator.GetInstance();
        stats.totalBullets = PlayerPrefs.GetInt("TotalBullets", 0);
        FillClip();
	}

    public void Shoot()
    {
        if (stats.currentClipCount == 0)
        {
            FillClip();
        }
        if (stats.currentClipCount > 0)
        {
            stats.currentClipCount--;
            stats.totalBullets--;
            PlayerPrefs.SetInt("TotalBullets", stats.totalBullets);
            PlayerPrefs.Save();
            if (stats.currentClipCount == 0)
            {
                FillClip();
            }
        }
    }

    void FillClip()
    {
        stats.currentClipCount = Mathf.Min(clipSize, stats.totalBullets);
    }
}
