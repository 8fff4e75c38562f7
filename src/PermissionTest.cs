using UnityEngine;

public class PermissionTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UniAndroidPermission.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
