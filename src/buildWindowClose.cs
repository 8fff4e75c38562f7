using UnityEngine;

public class buildWindowClose : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void OnClick()
    {
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
        Destroy(transform.parent.gameObject);
    }
}
