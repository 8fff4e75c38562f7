using UnityEngine;
using UnityEngine.UI;

public class dayText : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		
	}

    // Update is called once per frame
    void Update ()
    {
	
	}

	void SetText( string txt )
    {
		gameObject.GetComponent<Text>().text = txt;
	}
}
