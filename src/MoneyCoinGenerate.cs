/*
 * Spawns gold coins as children of the Canvas at random spots around the camera's x position, with
 * XP mode off, and then destroys its own object; Start picks the count from the shop level, while
 * MyCoin takes it as an argument.
 */
using UnityEngine;

public class MoneyCoinGenerate : MonoBehaviour {

	public GameObject createObj;
	int createMin=2;
	int createMax=4;

	// Use this for initialization
	void Start () {
		

		// Integer Random.Range excludes its maximum, so at shop level 3 the count is 6 to 11, and
		// at level 0 no coins are made.
		int createInt = Random.Range (createMin*scriptManager.shopLvManagerScript.GetLv (), createMax*scriptManager.shopLvManagerScript.GetLv ());
		for (int i = 0; i < createInt; i++) {
			GameObject coin = Instantiate (createObj,new Vector3 (Camera.main.transform.position.x+Random.Range (-100.0f,100.0f), Random.Range (-200.0f, 200.0f), 0), Quaternion.identity);
			coin.transform.SetParent(GameObject.Find("Canvas").transform);

			coin.GetComponent<GoldHorn> ().SetXPMode(false);
		}
		Destroy (gameObject);
	}

	public void MyCoin(int createInt){

		for (int i = 0; i < createInt; i++) {
			GameObject coin = Instantiate (createObj,new Vector3 (Camera.main.transform.position.x+Random.Range (-100.0f,100.0f), Random.Range (-200.0f, 200.0f), 0), Quaternion.identity);
			coin.transform.SetParent(GameObject.Find("Canvas").transform);

			coin.GetComponent<GoldHorn> ().SetXPMode(false);
		}
		Destroy (gameObject);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
