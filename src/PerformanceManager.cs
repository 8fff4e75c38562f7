using UnityEngine;

public class PerformanceManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 30;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
