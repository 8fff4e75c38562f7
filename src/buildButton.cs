/*
 * On click it plays the OK sound and asks the enclosing buildNode whether the upgrade is
 * affordable. If so, it builds the upgrade, clears its new flag and hides the build window.
 */
using UnityEngine;
using UnityEngine.UI;

public class buildButton : baseButton
{
    public GameObject	buildWindow;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {
		buildNode node = gameObject.GetComponentInParent<buildNode>();

		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);

		// canBuild shows its own error message on failure, so this only needs to return.
		if (!node.canBuild()) {
			return;
		}

		scriptManager.buildManagerScript.Build(node.GetID());
		scriptManager.buildManagerScript.deleteNew(node.GetID());
		GameObject.Find("buildWindow").SetActive (false);
    }
}
