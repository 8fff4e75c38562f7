using UnityEngine;

public class closeButton : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape) && !hasAnotherWindow())
		{
			OnClick();
		}
	}

	public void OnClick()
	{
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
		Destroy(transform.parent.gameObject);
	}

	private bool hasAnotherWindow()
	{

		if (GameObject.Find ("EventManager(Clone)") != null)
		{
			return true;
		}

		
		return false;
	}
}
