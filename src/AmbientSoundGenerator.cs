/*
 * Plays a random clip from ambientSounds at random gaps between minDelayBeforeNextSound and
 * maxDelayBeforeNextSound seconds, timed from level load. While a sound plays, each frame restarts
 * the wait, so a gap counts from when the source falls silent. Example: delay 3, then a 4 s clip
 * ends at 14 s; the next clip comes no sooner than 16 s.
 */
using UnityEngine;

public class AmbientSoundGenerator : MonoBehaviour {

    public AudioClip[] ambientSounds;
    public AudioSource ambientPlayer;

    private float lastPlayedTime;
    public float minDelayBeforeNextSound = 2f;
    public float maxDelayBeforeNextSound = 5f;
    private float delay = 1.0f;
	// Use this for initialization
	void Start () {
        lastPlayedTime = Time.timeSinceLevelLoad;
        delay = Random.Range(minDelayBeforeNextSound, maxDelayBeforeNextSound);
	}
	
	// Update is called once per frame
	void Update () {
        if (lastPlayedTime + delay < Time.timeSinceLevelLoad && !ambientPlayer.isPlaying)
        {
            PlayAmbientSound();
        }
        else if (ambientPlayer.isPlaying)
        {
            AddMoreDelay();
        }
	}
    public void PlayAmbientSound()
    {
        // Random.Range with int arguments excludes the maximum, so the index stays within 0 to
        // Length-1.
        ambientPlayer.PlayOneShot(ambientSounds[Random.Range(0,ambientSounds.Length)]);
        lastPlayedTime = Time.timeSinceLevelLoad;
        delay = Random.Range(minDelayBeforeNextSound, maxDelayBeforeNextSound);
    }
    public void AddMoreDelay()
    {
        lastPlayedTime = Time.timeSinceLevelLoad;
        delay = Random.Range(minDelayBeforeNextSound, maxDelayBeforeNextSound);
    }
}
