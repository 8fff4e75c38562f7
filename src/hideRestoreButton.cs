using UnityEngine;

public class hideRestoreButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnEnable()
	{
		gameObject.SetActive(false);
	}
}
