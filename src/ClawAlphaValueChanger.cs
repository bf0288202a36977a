/*
 * Places an overlay Image at a random spot and fades it out. PlaceClawMark moves the anchors and
 * sets alpha to 1. LateUpdate then removes 10% of the remaining alpha each frame and snaps it to 0
 * at 0.05 or below. canBeUsed is false while the image fades and becomes true once it has
 * vanished.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClawAlphaValueChanger : MonoBehaviour {

    Image overlayImage;
    Color tempColor;

    public bool canBeUsed=true;

    RectTransform overlayRectTransform;

    Vector2 tempVector2Min;
    Vector2 tempVector2Max;
    float xValue,yValue;
	void Start () {
        overlayImage=gameObject.GetComponent<Image>();
        overlayRectTransform = gameObject.GetComponent<RectTransform>();
	}

    // Update is called once per frame
    void LateUpdate()
    {
        
        if(overlayImage.color.a>0)
        {
            tempColor = overlayImage.color;
            // Starting from 1, the fade takes 29 frames, since 0.9 to the 29th power is the first
            // value at or below 0.05.
            tempColor.a = Mathf.Lerp(tempColor.a, 0, 0.1f);
            if (tempColor.a <= 0.05f)
            {
                tempColor.a = 0;
                canBeUsed = true;
            }
            else if (canBeUsed)
                canBeUsed = false;
            overlayImage.color = tempColor;
        }
    }
    public void PlaceClawMark()
    {
        xValue = Random.Range(0.1f, 0.7f);
        yValue = Random.Range(0.2f, 0.5f);
        tempVector2Min = overlayRectTransform.anchorMin;
        tempVector2Max = overlayRectTransform.anchorMax;
        // Anchors are fractions of the parent rect. x from 0.1 to 0.7 plus a width of 0.2 keeps
        // the right edge at or below 0.9; y from 0.2 to 0.5 plus a height of 0.3 keeps the top at
        // or below 0.8.
        tempVector2Min.x = xValue;
        tempVector2Max.x = xValue + 0.2f;
        tempVector2Min.y = yValue;
        tempVector2Max.y = yValue + 0.3f;

        overlayRectTransform.anchorMin = tempVector2Min;
        overlayRectTransform.anchorMax = tempVector2Max;

        tempColor = overlayImage.color;
        tempColor.a = 1.0f;
        overlayImage.color = tempColor;
    }
}
