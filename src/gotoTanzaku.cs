/*
 * On click, marks the character read from the EventManager clone at Start as cleared in the
 * customer manager, then opens a detail panel under Canvas set up with that ID.
 */
using UnityEngine;

public class gotoTanzaku : MonoBehaviour {

	int charID;
	public GameObject tanzakuDetail;

	// Use this for initialization
	void Start () {
		charID = GameObject.Find("EventManager(Clone)").GetComponent<EventManager>().charIndex;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnClick()
	{
		scriptManager.customerManagerScript.SetClear ( charID );



		GameObject tanzaku = Instantiate( tanzakuDetail );
		tanzaku.transform.SetParent(GameObject.Find("Canvas").transform,false );
		tanzaku.GetComponent<tanzakuDetail>().Init( charID );



	}
}
