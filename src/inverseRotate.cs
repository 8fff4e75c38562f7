using UnityEngine;

public class inverseRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {

		this.transform.rotation = Quaternion.identity;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
