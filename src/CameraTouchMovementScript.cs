/*
 * Spins rotationObject about its Y axis from horizontal touch drags, lets it coast with decaying
 * speed after release, then falls back to a slow constant spin. It also eases the main camera's
 * field of view toward the value given to SetFOV.
 */
using UnityEngine;

public class CameraTouchMovementScript : MonoBehaviour {

    public Vector2 lastPoint;
    public GameObject rotationObject;
    public float speed=0.1f;
    bool rotate;
    private float offsety, offsetx;

    public float lastTouchEndTime=-10;
    public bool rotateSelf;

    public float fieldOfView=52;

    public float selfRotationSpeed=0.02f;

	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        // A fixed 0.05 factor per frame, so how fast the view approaches its target depends on
        // frame rate.
        Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,fieldOfView,0.05f);

        // Auto-spin starts only when no coasting is active and more than 0.1 s has passed since
        // the last release. lastTouchEndTime starts at -10 so auto-spin can begin at once.
        if (lastTouchEndTime + 0.1f < Time.timeSinceLevelLoad && !rotate)
        {
            rotateSelf = true;
        }
        if (rotateSelf)
        {
            rotationObject.transform.Rotate(0, selfRotationSpeed * Time.deltaTime, 0);
        }
        if (rotate)
        {
            rotationObject.transform.Rotate(0, offsety * speed, 0);
            // Coasting reuses the last drag offset while speed shrinks by 10% per frame (0.1,
            // 0.09, 0.081 and so on). It stops below 0.01, after about 22 frames.
            speed = Mathf.Lerp(speed, 0, 0.1f);
            if (speed < 0.01)
                rotate = false;
        }
        
        // Any touch cancels auto-spin and coasting and resets speed, so each drag starts at 0.1
        // degrees per pixel.
        if (Input.touches.Length > 0)
        {
            rotateSelf = false;
            rotate = false;
            speed = 0.1f;
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began)
            {
                lastPoint = touch.position;
                offsety = 0;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                offsety = touch.position.x - lastPoint.x;
                offsetx = touch.position.y - lastPoint.y;
                rotationObject.transform.Rotate(0, offsety * speed, 0);
                lastPoint = touch.position;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                lastPoint = touch.position;
                rotate = true;
                lastTouchEndTime = Time.timeSinceLevelLoad;
            }
        }
    }
    public void SetFOV(float FOV)
    {
        fieldOfView = FOV;
    }
    
}
