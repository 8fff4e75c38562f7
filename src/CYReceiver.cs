/*
 * Holds game-wide static state about server time and being kicked, payment channel codes and a
 * per-instance PayStruct store. Its methods take plain strings to set Title's ad flag and version,
 * record an ad viewing in PlayerPrefs before showing a rewarded video, and switch background music
 * through scriptManager. NotificationSDK turns an hour of today into a delay in seconds.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class CYReceiver : MonoBehaviour
{
    
	

    public static long G_StartTime;
    public static long G_MechineStartTime;
    public static long G_NowTime;
    public static long G_NowStartTime;
    public static bool RealTimeDetla;
    /// <summary>
    /// 获取从服务器加密获得当前時間有没有出错
    /// </summary>
    public static bool RealTimeError;
    public static string RealTimeErrorMsg = string.Empty;
	/// <summary>
	/// 被踢下线了
	/// </summary>
	public static bool IsKickOutByServer;


    /// <summary>
    /// 支付宝
    /// </summary>
    public readonly string AliPay = "10";
    /// <summary>
    /// 微信
    /// </summary>
	public readonly string vChatPay = "11";
    public readonly string GooglePay = "12";
    public readonly string ApplePay = "13";
    private bool isStartGetGameOptions;

    private string uploadAccesskeyId = string.Empty;
    public class PayStruct
    {
        public int status;
        public int appflag;
        public string orderID = string.Empty;
        public string roleID = string.Empty;
        public string productID = string.Empty;
        public string serverID = string.Empty;
        public string channelId = string.Empty;

        /// <summary> google purchase 的defaultJson 的 package </summary>
        public string gPackageName = string.Empty;
        /// <summary> google purchase 的defaultJson 的 PurchaseToken </summary>
        public string gPurchaseToken = string.Empty;
        /// <summary> google purchase 的defaultJson 的 Signature </summary>
        public string gSignature = string.Empty;
        public string appReceipt = string.Empty;
    }
    private System.Collections.Generic.Dictionary<string, PayStruct> M_PayDataDIC = new System.Collections.Generic.Dictionary<string, PayStruct>();

    // Use this for initialization
    void Start()
    {
        
	}

	private void CY_IfUseSDKLogin(string use)
    {
        // The argument must contain at least one underscore, since array[1] throws otherwise; only
        // an exact lowercase "true" after the first underscore sets the flag, so "sdk_true" gives
        // true and "sdk_True" gives false.
        string[] array = use.Split('_');
        Title.isShowAD = array[1].Equals("true");
    }


    /// <summary>
    /// 安卓特有的信息，打印安卓内的游戏版本号
    /// </summary>
    /// <param name="version">Version.</param>
    void SetGameShowVersion(string version)
    {
        Title.SetVersion(version);
    }

    public void CY_UserMovieAD(string str)
    {
        if ("true".Equals(str))
        {

        }
        else if ("false".Equals(str))
        {

        }
	}

	public static string ADchannelStr=string.Empty;

    public void CY_ShowRewardJinBi() 
    {
		Debug.Log ("第一句_________________");
		//保持廣告記錄
		PlayerPrefs.SetInt( "saveY",DateTime.Now.Year );
		PlayerPrefs.SetInt( "saveM",DateTime.Now.Month );
		PlayerPrefs.SetInt("s2", GetNowSS ());

		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		// The rewarded video is shown only when an object with exactly this name exists in the
		// scene; otherwise the call ends after the click sound.
		GameObject adPrefab = GameObject.Find ("AdMobMediationController");
		if (adPrefab) adPrefab.GetComponent<AdMobMediationController>().ShowRewardedVideo ();
		if (adPrefab) {
			Debug.Log ("ad prefab is not null--------------------------------09-01-----");
		}
		Debug.Log ("第二句_________________");
    }

	public int GetNowSS(){
		// Counts seconds from the start of day zero of the month: for example, day 3 at 14:05:09
		// gives 259200 + 50400 + 300 + 9 = 309909.
		return DateTime.Now.Day * 3600 * 24 + DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
	}

	public void openSound(){
		// Acting only when the flag differs keeps repeated calls from restarting the music;
		// stopSound mirrors this.
		if(scriptManager.gameManagerScript.GetIsBgm ()==false){
			scriptManager.gameManagerScript.SetIsBgm (true);
			scriptManager.soundManagerScript.OnBGM ();
		}	
	}
	public void stopSound(){
		if(scriptManager.gameManagerScript.GetIsBgm ()==true){
			scriptManager.gameManagerScript.SetIsBgm (false);
			scriptManager.soundManagerScript.OffBGM ();
		}	
	}
}

public class NotificationSDK {
	public static void NofificationGameCloseMessage() {
			
	}


	public static void NofificationGameOpenMessage() {
		// Camera.main is null when no camera has the MainCamera tag, so rendering is skipped in
		// that case.
		if (Camera.main != null) {
			Camera.main.Render ();
		}
		CleanNotification();
	}

	public static void NotificationMessage(string message, int hour, bool isRepeatDay) {
		int year = DateTime.Now.Year;
		int month = DateTime.Now.Month;
		int date = DateTime.Now.Day;
		// hour must be 0 to 23, or the DateTime constructor throws; minutes and seconds are always
		// zero.
		DateTime newDate = new DateTime(year, month, date, hour, 0, 0);
		NotificationMessage (message, newDate, isRepeatDay);
	}

	public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay) {
		

		// Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds until
		// newDate, which is negative once that time has passed.
		long diff = (newDate.Ticks - DateTime.Now.Ticks)/10000000;
	}


	public static void CleanNotification() {
		
	}

}
