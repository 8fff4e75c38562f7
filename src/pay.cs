/*
 * When tapped, sends "Bye" to the parent object, plays the coin sound and reports the tap to the
 * tutorial manager; Start raises the static tutorialManager.isEatWeight flag.
 */
using UnityEngine;

public class pay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		tutorialManager.isEatWeight = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseDown()
	{
		// The tap is ignored while any of these named popups exists or while
		// gameManager.windowOpen is nonzero.
		if(GameObject.Find("SnsWindow(Clone)") != null
		  || GameObject.Find("AdPopWindow") != null
		  || GameObject.Find("ReviewWindow(Clone)") != null
		  || GameObject.Find("EventManager(Clone)") != null)
		{
			return;
		}

		if(gameManager.windowOpen != 0)
		{
			return;
		}

		transform.parent.gameObject.SendMessage("Bye");
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.COIN);

		GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
	}
}
