/*
 * One stock slot that, on Start and on each enable, hides itself and asks foodStockManager which
 * food sits at its index position. When one is there, it shows that food's sprite, the background
 * and the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class foodStockList : MonoBehaviour {

    public int index;
    int texid = -1;
    public GameObject bg;

    public Text text;

	// Use this for initialization
	void Start ()
    {
        Reset();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable()
    {
        Reset();
    }

    public void Reset()
    {
        this.GetComponent<Image>().enabled = false;
        bg.GetComponent<Image>().enabled = false;
        text.enabled = false;
        texid = scriptManager.foodStockManagerScript.GetFoodIDfromFirst(index);
        // -1 means no food at this position, so everything stays hidden.
        if (texid != -1)
        {
            this.GetComponent<Image>().sprite = scriptManager.foodManagerScript.GetSprite(texid);
            this.GetComponent<Image>().enabled = true;
            bg.GetComponent<Image>().enabled = true;
            text.enabled = true;
            text.text = scriptManager.foodStockManagerScript.GetFoodNumFromFirst(index).ToString();
        }
    }
}
