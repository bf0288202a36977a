/*
 * Converts touch drags into look input for an FPSController and forwards shoot, jump and zoom
 * actions to it and to GunHanddle. Missing references are searched for each frame, cameras by tag.
 * While the gun camera is off, the slider sets the main camera's field of view.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSInputControllerMobile : MonoBehaviour
{
	private Communicator stats;
	private GunHanddle gunHanddle;
	private FPSController FPSmotor;
	public Camera fpsCamera,gunCamera;
	public Texture2D ImgButton;
	public Slider FOVSlider;
	private float fpsCameraFOV;
	public GameObject sniperScope;

    public float FOVLimitOfGun = 50f;

	// Use this for initialization
	void Start ()
	{
		FPSmotor = GetComponent<FPSController> ();
		gunHanddle = GetComponent<GunHanddle> ();
		stats = Communicator.GetInstance ();

        FOVLimitOfGun = stats.GetFOVLimit();

		if (fpsCamera) {
			fpsCameraFOV = fpsCamera.fieldOfView;
			// Starts at 60 degrees, the unzoomed value that the slider formula and ZoomToggle also
			// use.
			fpsCamera.fieldOfView = 60;
		}
	}


	// Update is called once per frame
	void Update ()
	{
		//try to find for camera if there's no main camera in this instance
		if (fpsCamera==null && GameObject.FindGameObjectWithTag("FPSCamera")) 
		{
			fpsCamera = GameObject.FindGameObjectWithTag("FPSCamera").GetComponent<Camera>();
			fpsCameraFOV = fpsCamera.fieldOfView;
			fpsCamera.fieldOfView = 60;
		}

		if (gunCamera == null && GameObject.FindGameObjectWithTag("GunCamera")) {
			gunCamera = GameObject.FindGameObjectWithTag("GunCamera").GetComponent<Camera>();

		}


		if (FPSmotor && gunHanddle) {
			if(Input.touchCount > 0) {
				// Only a first touch in the left three quarters of the screen aims, and a touch
				// further right leaves Aim uncalled this frame.
				if (Input.GetTouch (0).position.x < Screen.width * 0.75f) {
					FPSmotor.Aim (Input.GetTouch (0).deltaPosition * stats.senstivityValue * Time.deltaTime);				
				}
			}
			else
				FPSmotor.Aim (new Vector2 (0, 0));
		} 
		else {
			// At most one missing reference is looked up per frame, and GunHanddle only after the
			// motor is found.
			if (FPSmotor == null)
			{
				if (FindObjectOfType<FPSController> ()) {
					FPSmotor = FindObjectOfType<FPSController> ().GetComponent<FPSController> ();
				}
			}
			else if (gunHanddle == null) {
				if (FindObjectOfType<GunHanddle> ()) {
					gunHanddle = FindObjectOfType<GunHanddle> ().GetComponent<GunHanddle> ();
				}
			}
		}

		if (gunCamera && !gunCamera.enabled) {
			// Slider value 0 gives 60 and 1 gives FOVLimitOfGun, so with a limit of 50, value 0.5
			// gives 55.
			fpsCamera.fieldOfView = 60-(FOVSlider.value * (60-FOVLimitOfGun));
		}
	}

	public void Shoot ()
	{
		gunHanddle.Shoot ();
	}

	public void Jump(){
		FPSmotor.Jump (true);
	}

	public void ZoomToggle(){
		if (gunCamera.enabled) {
			gunCamera.enabled = false;
			sniperScope.SetActive (true);
		} else {
			gunCamera.enabled = true;
			sniperScope.SetActive (false);
			// Restores the unzoomed view, since Update drives field of view only while the gun
			// camera is off.
			fpsCamera.fieldOfView = 60;
		}
	}

}
