/*
 * One clickable order bubble. SetFoodID stores the food id and puts that food's texture on the
 * first child's renderer. OnMouseDown serves the order. It first returns early if any of several
 * named windows exist, if windowOpen is nonzero, or if a tutorial is running and not at state 7.
 * Otherwise it places the food on the customer's table and tells the parent foodRequest to drop
 * the request.
 */
using UnityEngine;

public class foodRequestObj : MonoBehaviour {

	public int id;
	public int table;
	public int index;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetFoodID(int _id){
		id = _id;
		gameObject.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture = scriptManager.foodManagerScript.GetTexture (id);	
	}


	public void OnMouseDown() {

		if(GameObject.Find("SnsWindow(Clone)")!=null
		   ||GameObject.Find("AdPopWindow")!=null
		   ||GameObject.Find("ReviewWindow(Clone)")!=null
		   ||GameObject.Find("EventManager(Clone)")!=null){
			return;
		}
		
		if(gameManager.windowOpen != 0){
			return;
		}

		// チュートリアル情報取得
		if(GameObject.Find("tutorialManager").GetComponent<tutorialManager>().GetProgress() != tutorialManager.PROGRESS.NONE)
		if(GameObject.Find("tutorialManager").GetComponent<tutorialManager>().state != 7)
		{ return; }

		// orderFix SE
		GameObject.Find("SoundManager").SendMessage("PlaySE",SoundManager.SE.ORDER_FIX);

		// The hierarchy is bubble, then foodRequest, then customer, so the customer is the
		// grandparent.
		baseCustomer script = gameObject.transform.parent.parent.gameObject.GetComponent<baseCustomer> ();
		int index = script.GetFoodIndex (id);
		script.isSitEat = true;

		// The position name combines seat and food slot, both 1-based: placeIndex 0 and index 1
		// give "foodposition1_2".
		string positionName = "foodposition";
		positionName += (script.placeIndex+1).ToString();
		positionName += "_";

		positionName += (index+1).ToString();

		GameObject positionObj = GameObject.Find (positionName);
		scriptManager.foodManagerScript.SetTableFood(positionObj, id, gameObject.transform.parent.parent.gameObject, false, 0);
		// This comes after SetTableFood because DeleteRequest may destroy the request and this
		// bubble.
		transform.parent.SendMessage ("DeleteRequest", id);

		// tutorial
		GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
	}
}
