using UnityEngine;

public class gotoEnding : MonoBehaviour {

	public GameObject endingObject;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnClick()
	{
		GameObject obj = Instantiate( endingObject );
		obj.transform.SetParent(GameObject.Find("Canvas").transform,false );
	}
}
