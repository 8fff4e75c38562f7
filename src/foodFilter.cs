/*
 * Radio-style filter button: clicking one that is off turns it on, applies its food type to the
 * content's foodListContent, and turns off every other object tagged foodFilter through
 * SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class foodFilter : MonoBehaviour {

    public foodManager.FOODTYPE type;
    public Sprite onSprite;
    public Sprite offSprite;
    public bool isOn;
    public GameObject content;

	// Use this for initialization
    void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void OnClick() {
        // Clicking a button that is already on does nothing, so one filter stays selected.
        if (!isOn)
        {
            SetOnOff(true);
            content.GetComponent<foodListContent>().SetFoodFilter(type);

            // フィルタボタンの状態を更新する
            GameObject[] filters = GameObject.FindGameObjectsWithTag("foodFilter");

            foreach (GameObject filter in filters)
            {
                // Buttons are told apart by name, so each filter needs a distinct object name.
                if (filter.name != this.gameObject.name)
                {
                    filter.SendMessage("SetOnOff", false);
                }
            }
        }
    }

    /// <summary>
    /// Syncs the sprite with isOn whenever the button is shown again.
    /// </summary>
    void OnEnable()
    {
        SetOnOff(isOn);
    }

    public void SetOnOff(bool OnOff) {
        isOn = OnOff;
        if (isOn)
        {
            this.GetComponent<Image>().sprite = onSprite;
        }
        else {
            this.GetComponent<Image>().sprite = offSprite;
        }       
    }
}
