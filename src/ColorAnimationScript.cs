using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the colour every LateUpdate, so it overrides any other change made to the text during the
/// frame.
/// </summary>
public class ColorAnimationScript : MonoBehaviour {
    public Text colorToChange;
    public Color newColor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
        colorToChange.color = newColor;
	}
}
