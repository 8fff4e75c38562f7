/*
 * Switches a page button's sprite between OnOff[0] for on and OnOff[1] for off, recording the
 * state in isOn. Start applies only the on sprite; a button that starts off keeps its Image's
 * existing sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class pageButton : MonoBehaviour {

	public bool isOn = false;
	public Sprite[] OnOff = new Sprite[2];

	// Use this for initialization
	void Start () {
	
		Image image = this.GetComponent<Image>();
		if(isOn)
		{
			image.sprite = OnOff[0];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick()
	{
		Image image = this.GetComponent<Image>();
		image.sprite = OnOff[0];
		isOn = true;
	}

	public void OffClick()
	{
		Image image = this.GetComponent<Image>();
		image.sprite = OnOff[1];
		isOn = false;
	}
}
