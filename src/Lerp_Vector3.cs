/*
 * Each frame moves image's local scale, its world position, or both toward the same vector to;
 * from is never read.
 */
using UnityEngine;

public class Lerp_Vector3 : MonoBehaviour {

    public Vector3 from;
    public Vector3 to;
    public float speed;
    public Transform image;
    public bool scale;
    public bool move;

	// Use this for initialization
	void Start () {
       
	}
    void OnEnable()
    {
    }
	
	// Update is called once per frame
	void Update () {
        if (scale)
        {
            // MoveTowards steps at most speed × deltaTime and stops exactly at to, e.g. speed 2 at
            // 0.5 s frames moves 1 unit per frame.
            image.localScale = Vector3.MoveTowards(image.localScale, to, speed * Time.deltaTime);
        }
        if (move)
        {
            Debug.Log(image.position);
            image.position = Vector3.MoveTowards(image.position, to, speed * Time.deltaTime);
        }

       
    }
}
