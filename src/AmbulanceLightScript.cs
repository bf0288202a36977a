/*
 * Pulses a light's intensity between minIntensity and maxIntensity at speed units per second,
 * reversing at each bound; a direction other than -1 or 1 freezes it.
 */
using UnityEngine;

public class AmbulanceLightScript : MonoBehaviour {

	public Light light_;
    public float maxIntensity=1;
    public float minIntensity=0.1f;
    public int direction = -1;
    public float speed=0.01f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (direction == -1)
        {
            light_.intensity -= speed * Time.deltaTime ;
            // The bound is checked after the step, so intensity can pass the bound by one frame's
            // step before it turns.
            if (light_.intensity <= minIntensity)
            {
                direction = 1;
            }
        }
        else if(direction==1)
        {
            light_.intensity += speed * Time.deltaTime;
            if(light_.intensity>=maxIntensity)
            {
                direction = -1;
            }
        }
	}
}
