/*
 * Handles the Android write-storage permission needed to share screenshots. It checks whether the
 * permission is granted, explains and requests it through native dialogs, and opens the share
 * window once it is granted.
 */
using UnityEngine;
using UnityEngine.UI;

public class permissionChecker : MonoBehaviour{

	public string writePermissionInfo = "ゲーム画面を撮影してSNS等で共有するために権限の設定が必要です。機能を利用するために権限の設定を許可してください。";
	public string writePermissionReq = "思い出の食堂にSDカードへのアクセスを許可しますか？";
	public string writePermissionError = "ゲーム画面を撮影してSNS等で共有するために権限の設定が必要です。権限が許可されなかったため機能を利用できません。";

	public string ok = "Ok";
	public string allow = "許可する";
	public string notAllow = "許可しない";

	/// <summary>
	/// Each default string serves as its own localization key and is replaced by the translation.
	/// This needs localizeManager loaded with those keys before Awake, since a missing key throws.
	/// </summary>
	void Awake()
	{
		writePermissionInfo = scriptManager.localizeManagerScript.GetString(writePermissionInfo);
		writePermissionReq = scriptManager.localizeManagerScript.GetString(writePermissionReq);
		writePermissionError = scriptManager.localizeManagerScript.GetString(writePermissionError);
		ok = scriptManager.localizeManagerScript.GetString(ok);
		allow = scriptManager.localizeManagerScript.GetString(allow);
		notAllow = scriptManager.localizeManagerScript.GetString(notAllow);
	
		return;
	}

	public bool getPermission(string permission)
	{
		localizeManager localizeManagerScript = GameObject.Find("localizeManager").GetComponent<localizeManager>();

		Debug.Log("CheckPermission...");
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using(AndroidJavaClass cpc = new AndroidJavaClass("android.support.v4.content.ContextCompat"))
				{
					Debug.Log("CheckPermission...1");
					// checkSelfPermission returns 0 (PackageManager.PERMISSION_GRANTED) when the
					// permission is held; any other value falls through to return false. The using
					// blocks release the Java references on both paths.
					int ret = cpc.CallStatic<int>("checkSelfPermission", activity, permission);
					if(ret == 0){
						Debug.Log("CheckPermission...true");
						return true;
					}
				}
			}
		}
		Debug.Log("CheckPermission...false");
		return false;
	}

	public void showWritePersissionError()
	{
		NativeDialogs.Instance.ShowMessageBox(string.Empty, writePermissionInfo, new string[]{ok}, false, (button) => {
			// Comparing against ok matches because the localized ok label is the only button
			// passed to the dialog.
			if(button == ok)
			{
				requestPermission();
				Debug.Log("Pressed button is " + button);            
			}
		} );
	}

	public void requestPermission()
	{
		Debug.Log("WRITE_EXTERNAL_STORAGE start!!");

		// If the permission is granted, the "ShowShareWindow" message goes to the object named
		// "camera"; if it is denied, an error dialog is shown whose button does nothing further.
		UniAndroidPermission.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE,
		                                       ()=>{
			Debug.Log("WRITE_EXTERNAL_STORAGE is permitted NOW!!");
			GameObject.Find("camera").SendMessage("ShowShareWindow");
		},
		                                       ()=>{
			Debug.Log("WRITE_EXTERNAL_STORAGE id NOT permitted...");

			NativeDialogs.Instance.ShowMessageBox(string.Empty, writePermissionError, new string[]{ok}, false, (button) => {});
		}
		);

		Debug.Log("WRITE_EXTERNAL_STORAGE finish!!");
	}
}
