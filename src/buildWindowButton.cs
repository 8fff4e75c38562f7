/*
 * Confirms a build: it plays the OK sound, builds the id held by the parent buildWindow, hides the
 * object named buildWindow, destroys the detail window clone, then calls deleteNew for the same
 * id.
 */
using UnityEngine;

public class buildWindowButton : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void OnClick()
    {
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);

        buildWindow window = gameObject.transform.parent.GetComponent<buildWindow>();

        scriptManager.buildManagerScript.Build(window.GetBuildID(), false);

        GameObject.Find("buildWindow").SetActive(false);
        Destroy(GameObject.Find("buildDetailWindow(Clone)"));

		scriptManager.buildManagerScript.deleteNew(window.GetBuildID());
    }
}
