/*
 * Shows or hides a new mark every frame, depending on whether any event or customer covered by
 * this page button is flagged new.
 */
using UnityEngine;

public class PageButtonNewMark : MonoBehaviour {
	public GameObject newMark;
	public int[] customerId;
	public int myPageIndex;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		bool hasNew = false;

		// Page 0 checks events 0 to 13 of row 8. Pages 1 and 2 check each listed customer and then
		// that customer's event row, customerId minus 2, so customer 5 reads row 3. Any other
		// index hides the mark.
		switch (myPageIndex) {
		case 0:
			//ページ0の際は、全員のうち新着があるかどうか
			for(int i = 0; i < 14; i++) {
				if (scriptManager.eventDataManagerScript.isNew (8, i) == true) {
					//新着あり状態
					hasNew = scriptManager.eventDataManagerScript.isNew (8, i);
					break;
				} 
			}

			break;
		case 1:
		case 2:
			//特定のお客様のうち、新着があるかどうか
			for (int i = 0; i < customerId.Length; i++) {
				if (scriptManager.customerManagerScript.isNew (customerId [i])) {
					hasNew = true;
					break;
				} else {
					for (int j = 0; j < customerManager.EVENTMAX; j++) {
						if (scriptManager.eventDataManagerScript.isNew (customerId [i] - 2, j) == true) {
							//新着あり状態
							hasNew = true;
							break;
						} 	
					}
				}

			}
			break;
		}

		newMark.SetActive (hasNew);
	}
}
