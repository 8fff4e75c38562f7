/*
 * Hides its own object when the back key is pressed, unless another window or a tutorial step is
 * active.
 */
using UnityEngine;

public class CloseWindow : MonoBehaviour {
	/// <summary>
	/// Set on enable so that the first CloseWidnow call afterwards only clears the flag; the window
	/// hides on the second call.
	/// </summary>
	private bool isOnEnable;

	void OnEnable() {
		isOnEnable = true;
	}

	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (!hasAnotherWindow ()) {
				CloseWidnow ();
			}
		}
	}

	public void CloseWidnow () {
		if (!isOnEnable) {
			gameObject.SetActive(false);
		}

		isOnEnable = false;
	}

	bool hasAnotherWindow() {
		if (GameObject.Find("cookWindow(Clone)") != null) {
			return true;
		}

		if (GameObject.Find("storyZukan(Clone)") != null) {
			return true;
		}

		if (GameObject.Find("zukanDetail(Clone)") != null) {
			return true;
		}

		if (GameObject.Find("HelpManager(Clone)") != null) {
			return true;
		}

		if (scriptManager.tutorialManagerScript.GetProgress() != tutorialManager.PROGRESS.NONE) {
			return true;
		}

		return false;
	}
}
