/*
 * Shows a food's sprite and name from foodManager by ID and fades both with SetAlpha; both methods
 * are private.
 */
using UnityEngine;
using UnityEngine.UI;

public class foodInfomation : MonoBehaviour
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

    void SetInfo(int id) {
        image.sprite = scriptManager.foodManagerScript.GetSprite(id);
        text.text = scriptManager.foodManagerScript.GetFoodName(id);
    }

    void SetAlpha(float alpha)
    {
        Color c = image.color;
        c.a = alpha;
        image.color = c;
        c = text.color;
        c.a = alpha;
        text.color = c;
    }
}
