using UnityEngine;

public class FirebaseAnalytics : MonoBehaviour {
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
