using UnityEngine;

public class baseButton : MonoBehaviour {
	
	// Use this for initialization
	public void Awake () {
	}
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnMouseDown() {
		Debug.Log("Click : " + gameObject.name);
	}

	public void OnClick() {
		Debug.Log("Click : " + gameObject.name);
	}
}
