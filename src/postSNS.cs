using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class postSNS : MonoBehaviour {
	private string imageName;
	public string url;
	
	// シェアするメッセージ
	[Multiline]
	public string message = "テスト";
	[Multiline]
	public string lineError = "テスト";
	[Multiline]
	public string facebookError = "テスト";
	private bool isRunning = false;

	private string iphoneAddress;
	private string androidAddress;

	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}

	void Start(){
		message = scriptManager.localizeManagerScript.GetString(message);
		lineError = scriptManager.localizeManagerScript.GetString(lineError);
		facebookError = scriptManager.localizeManagerScript.GetString(facebookError);
	}
	
	void Update () {
#if (UNITY_ANDROID && !UNITY_EDITOR)
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			TalkingDataGA.DoSDKCallQuit();
			Debug.Log("+++++++++++++++++++++++++++++++++++++++_____________");
        }
#endif
	}

	private void TakeScreenShot(){
		
		if(isRunning == false){
			GameObject obj = GameObject.Find("permissionChecker");
			permissionChecker permissionScript = obj.GetComponent<permissionChecker>();
			if(permissionScript.getPermission("android.permission.WRITE_EXTERNAL_STORAGE") == false){
				return;
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			isRunning = true;			
			imageName = System.DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".png";
			DirectoryUtils.SafeCreateDirectory(Application.persistentDataPath);
			DirectoryUtils.DeleteDirectoryFiles(Application.persistentDataPath, imageName);
			StartCoroutine(TakeTex());
		}
	}
	
	IEnumerator TakeTex() {
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		yield return new WaitForEndOfFrame();
		tex.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		tex.Apply();
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);
		File.WriteAllBytes(Application.persistentDataPath + "/" + imageName, bytes);
		yield return new WaitForEndOfFrame();
		isRunning = false;
	}

	IEnumerator Take() {
		// End of Frame まで待つ
		yield return new WaitForEndOfFrame();
		
		// Application.CaptureScreenshot で保存されるパス + スクリーンショット名
		string captureDirectory = Application.persistentDataPath;
		string captureFileName = imageName;
		string capturePath		= Path.Combine( captureDirectory, captureFileName );
		Debug.Log( "SS Name : " + capturePath );
		
		// 一応このタイミングでディレクトリを確認しておく
		DirectoryUtils.SafeCreateDirectory(Application.persistentDataPath);
		DirectoryUtils.DeleteDirectoryFiles(Application.persistentDataPath, imageName);
		
		if(File.Exists(capturePath)){
			Debug.Log("SS ファイルが存在してる！");
		}
		// スクリーンショットする
		Application.CaptureScreenshot( imageName );
		
		// 指定したファイルが出来るまで待つ
		do {
			Debug.Log( "SS Loop" );
			yield return new WaitForEndOfFrame();
		} while ( ! File.Exists( capturePath ) );
		
		Debug.Log( "SS LoopEnd" );
		yield return new WaitForEndOfFrame();
		isRunning = false;
	}

	public void Share(){
		if(isRunning == true){
			return;
		}
		TakeScreenShot();
		if(isRunning == true){
			Invoke("SharePost", 0.3f);
		}
	}

	private void SharePost(){
		string imagePath = Application.persistentDataPath + "/" + imageName;
		using (AndroidJavaClass javaClass = new AndroidJavaClass("net.prirobex.postsns.postsns")) {
			javaClass.CallStatic("execTweetWithImage", message, url, imagePath);
		}
	}
	
	public void Tweet(){
		string imagePath = Application.persistentDataPath + "/" + imageName;
		using (AndroidJavaClass javaClass = new AndroidJavaClass("net.prirobex.postsns.postsns")) {
			javaClass.CallStatic("execTweetWithImage", message, url, imagePath);
		}
	}
	

	public void Facebook(){
		string imagePath = Application.persistentDataPath + "/" + imageName;

		string newUrl = string.Empty;
		using (AndroidJavaClass javaClass = new AndroidJavaClass("net.prirobex.postsns.postsns")) {
			javaClass.CallStatic("execFacebookWithImage", message, newUrl, imagePath, facebookError);
		}
	}
	
	public void LINE(){
		string imagePath = Application.persistentDataPath + "/" + imageName;
		using (AndroidJavaClass javaClass = new AndroidJavaClass("net.prirobex.postsns.postsns")) {
			javaClass.CallStatic("execLineWithImage", message, url, imagePath, lineError);
		}
	}
	
	private void ExecURL(string url) {
		using (AndroidJavaClass javaClass = new AndroidJavaClass("net.prirobex.postsns.postsns")) {
			javaClass.CallStatic("execByURL", url);
		}
	}
}
