/*
 * Turns this object smoothly toward an active object tagged "direction". Update refreshes the
 * tagged list each frame; LateUpdate picks the last active entry and slerps toward it at a rate
 * set by damping.
 */
using UnityEngine;

public class DirectionalArrowScript : MonoBehaviour {

 

	private Transform Target;
	private GameObject[] targets;
	public float damping;
	void Start () {
	
	}
	void Update()
	{
		targets = GameObject.FindGameObjectsWithTag("direction");
	}
	// Update is called once per frame
	void LateUpdate () {
		for(int i=0;i<targets.Length;i++)
		{
			if(targets[i].gameObject.activeSelf)
			{
				Target=targets[i].transform;
			}
		}
    
		// When no listed object is active, Target keeps its earlier value.
		if(Target)
		{
			Quaternion targetRotation = Quaternion.LookRotation(Target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation,targetRotation, Time.deltaTime * damping);
		}
	}
}
