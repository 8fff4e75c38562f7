using UnityEngine;

public class cookWindowClose : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}

    // Update is called once per frame
    void Update ()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && scriptManager.tutorialManagerScript.GetProgress() == tutorialManager.PROGRESS.NONE)
        {
            OnClick();
        }
    }

	public void OnClick()
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
        Destroy( transform.parent.gameObject );
	}
}
