/*
 * Starts the AppsFlyer SDK with the inspector-set key, keeps the object alive across scene loads,
 * and logs the conversion data or error it receives.
 */
using UnityEngine;

public class MyAppsFlyer : MonoBehaviour {

	public string devKey;
	public string AppID;
	public string packageName;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	// Use this for initialization
	void Start () {
		AppsFlyer.init (devKey);
		// setAppID is given packageName, not the AppID field.
		AppsFlyer.setAppID (packageName);
		AppsFlyer.loadConversionData ("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
	}

	public void didReceiveConversionData (string conversionData) {
		print ("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);
	}

	public void didReceiveConversionDataWithError (string error) {
		print ("AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
	}
}
