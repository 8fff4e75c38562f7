/*
 * Holds a customer's food order bubbles in REQUESTMAX slots, with -1 marking an empty slot.
 * SetRequest spawns each bubble above this object as a child, passes it the food id through
 * "SetFoodID", and takes one unit from stock unless loading. DeleteRequest clears the matching
 * slots. Once none are left, it sends "Eat" to its own parent and destroys itself. SetID and
 * SetRequest are private, so from outside they can only be reached through Unity messages.
 */
using UnityEngine;

public class foodRequest : MonoBehaviour {

	public GameObject requestObj;

	public int requestNum;
	public const int REQUESTMAX = 1;
	public int customerID;

	public int[] requestID = new int[REQUESTMAX];
	private GameObject[] requestObjList = new GameObject[REQUESTMAX];

	// Use this for initialization
	void Awake()
	{
		// Awake runs before any SetRequest, so every slot starts empty.
		for (int i = 0; i < REQUESTMAX; i++) {
			requestID [i] = -1;
			requestObjList [i] = null;
		}
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void SetID(int id)
	{
		customerID = id;
	}

	void SetRequest(int id) {
		// requestNum is fixed at 1, so one bubble is made, placed 20 units left of and 90 units
		// above this object.
		requestNum = 1;

		for(int i = 0 ; i < requestNum; i++){

			Vector3 requestPosition = transform.position;
			Quaternion requestRotation = Quaternion.identity;

			switch (i) {
			case 0:
				requestPosition.x -= 20.0f;
				requestPosition.y += 90.0f;
				break;
			case 1:
				requestPosition.x -= 60.0f;
				requestPosition.y += 100.0f;
				requestRotation.eulerAngles = new Vector3 (0, 0, 60.0f);
				break;
			case 2:
				requestPosition.x += 100.0f;
				requestPosition.y += 20.0f;
				requestRotation.eulerAngles = new Vector3 (0, 0, -60.0f);
				break;
			}

			GameObject obj = Instantiate (requestObj, requestPosition, requestRotation);
			requestID [i] = id;
			requestObjList [i] = obj;

			// Parenting here lets the bubble reach DeleteRequest through transform.parent.
			obj.transform.parent = gameObject.transform;
			obj.SendMessage ("SetFoodID", requestID[i]);
			// Stock is reduced only when isNowLoading() returns -1.
			if (scriptManager.gameManagerScript.isNowLoading () == -1) scriptManager.foodStockManagerScript.DelStock (id);
		}
	}

	public void DeleteRequest(int id){
		
		for(int i = 0; i < REQUESTMAX; i++){
			// Every slot holding this id is cleared, not just the first.
			if (requestID [i] == id) {
				requestID [i] = -1;
				Destroy (requestObjList [i]);
				requestObjList [i] = null;
			}	
		}

		bool isOrder = false;

		for (int i = 0; i < REQUESTMAX; i++) {
			if (requestID [i] != -1) {
				isOrder = true;
			}
		}

		if(!isOrder){
			// The parent is expected to handle "Eat"; this object is destroyed right after.
			gameObject.transform.parent.SendMessage ("Eat");
			Destroy (gameObject);

		}
	}
}
