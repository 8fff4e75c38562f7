/*
 * Replaces a UI Text's content with its localized string, using the text as typed as the key.
 * hasChange makes this happen once, so re-enabling never looks up text that is already translated.
 */
using UnityEngine;
using UnityEngine.UI;

public class localizeText : MonoBehaviour {

	public Text text;
	bool hasChange = false;

	void Awake()
	{
		TranslateText();
	}

	void OnEnable()
	{
		TranslateText();
	}

	void TranslateText()
	{
        if (!hasChange)
        {
		    if(text == null)
		    {
			    text = this.GetComponent<Text>();
		    }

		    text.text = scriptManager.localizeManagerScript.GetString(text.text);

		    hasChange = true;
		}
	}
}
