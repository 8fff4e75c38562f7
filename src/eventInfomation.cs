/*
 * UI panel that shows a character's face sprite and story title, both fetched through
 * scriptManager; SetAlpha fades the image and the text together.
 */
using UnityEngine;
using UnityEngine.UI;

public class eventInfomation : MonoBehaviour
{
    public Image image;
    public Text text;

	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void SetInfo(int charID,int eventID)
    {
        image.sprite = scriptManager.customerManagerScript.GetFaceSprite(charID);
        text.text = scriptManager.eventDataManagerScript.GetTitle(charID, eventID);
    }

    void SetAlpha(float alpha) {
        Color c = image.color;
        c.a = alpha;
        image.color = c;
        c = text.color;
        c.a = alpha;
        text.color = c;
    }
}
