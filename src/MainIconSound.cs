using UnityEngine;
using UnityEngine.UI;

public class MainIconSound : MonoBehaviour {
	public int state;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (state == 1) {
			scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
			state = 0;
		} else if (state == 2) {
			scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_CANCEL);
			state = 0;
		}
	}
}
