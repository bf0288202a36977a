/*
 * Plays a random clip from Sounds on each collision, with pitch following time scale, and spawns a
 * short-lived hit particle.
 */
using UnityEngine;

// Plays bullet shells sound

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour {
	AudioSource audiosource;
	public GameObject ParticleHit;
	public AudioClip[] Sounds;
	// Use this for initialization
	void Start () {
		// The source is kept only when clips exist, so later null checks also cover an empty
		// Sounds.
		if(GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0)
			audiosource = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () 
	{ 
		if (audiosource != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource.pitch = Time.timeScale; 
			// Pitch is floored at 0.5, so a time scale of 0.2 still plays at 0.5.
			if(audiosource.pitch < 0.5f)
				audiosource.pitch = 0.5f;
		}
	}

	void OnCollisionEnter(Collision collision)
	{

		if (audiosource != null && Sounds != null && Sounds.Length > 0) {
			audiosource.PlayOneShot (Sounds [Random.Range (0, Sounds.Length)]);
		}
		if(ParticleHit)
		{
			GameObject m_particleHit = (GameObject)Instantiate (ParticleHit, transform.position, transform.rotation);
			// Each spawned particle is destroyed after 3 seconds.
			Destroy (m_particleHit, 3);
		}
	}
}
