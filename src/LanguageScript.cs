/*
 * Shows one entry of localizedTexts in textContainer, picked by the language index saved under the
 * SelectedLanguage preference (0 when unset). Index 14 is passed through ArabicFixer before it is
 * shown.
 */
using UnityEngine;
using ArabicSupport;
using UnityEngine.UI;

public class LanguageScript : MonoBehaviour {

    public Text textContainer;
    public Font englishFont;
    public Font otherFont;
    public string[] localizedTexts;

    // Use this for initialization
    void Start () {
	    SetLanguageText(PlayerPrefs.GetInt("SelectedLanguage", 0));
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}
    public void SetLanguageText(int id)
    {
        textContainer.text = localizedTexts[id];
        // Only index 14 is reshaped, and the raw text set on the line above is overwritten.
        if (id == 14)
            textContainer.text = ArabicFixer.Fix(localizedTexts[id]);

    }

    public void SetLanguageTextAuto()
    {
        int id =PlayerPrefs.GetInt("SelectedLanguage", 0);
        textContainer.text = localizedTexts[id];
        if (id == 14)
            textContainer.text = ArabicFixer.Fix(localizedTexts[id]);
    }
}
