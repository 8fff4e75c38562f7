using UnityEngine;
using UnityEngine.UI;

public class nextDayText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetText(string txt)
	{
		this.GetComponent<Text>().text = txt;
	}
}
