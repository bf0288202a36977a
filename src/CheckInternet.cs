/*
 * Keeps Communicator's isInternetWorking in step with Application.internetReachability, checking
 * at start and then every delay seconds. Starting lastCheckedTime at -8 puts the second check 2 s
 * after level load when delay is 10.
 */
using UnityEngine;

public class CheckInternet : MonoBehaviour {

    Communicator stats;
    public float delay = 10;
    private float lastCheckedTime;
    void Start()
    {
        stats = Communicator.GetInstance();
        lastCheckedTime =-8;
        CheckForInternet();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (lastCheckedTime+delay<Time.timeSinceLevelLoad)
        {
            
            CheckForInternet();
            lastCheckedTime = Time.timeSinceLevelLoad;
        }
        
    }
    public void CheckForInternet()
    {
        // Reachability only reports whether a network route exists, not whether a request would
        // succeed.
        if(Application.internetReachability == NetworkReachability.NotReachable)

            stats.isInternetWorking = false;
        else
            stats.isInternetWorking = true;
    }
}
