using UnityEngine;
using UnityEngine.UI;

public class localNotification : MonoBehaviour {
	public string[] message = new string[2];

	private bool canNotification = true;

	void Awake(){
		CancelLocalNotification();

		message[0] = scriptManager.localizeManagerScript.GetString(message[0]);
	}

	public int GetMessageMax(){
		return message.Length;
	}

	public	void	SetNotifitationMode(bool mode){
		canNotification = mode;
		if(canNotification == false){
			CancelLocalNotification();
		}
	}

	public void addLocalNotification(int tag, long time) {
		CancelLocalNotification();

		if(canNotification == false){
			return;
		}

		if(time == 0){
			return;
		}

		Debug.Log("LocalNotification");
		
		#if UNITY_IOS
		addLocalNotificationiOS(tag, time);
		#elif UNITY_ANDROID && !UNITY_EDITOR
		addLocalNotificationAndroid(tag, time);
		#endif
	}
	
	void addLocalNotificationiOS(int tag, long time){
	}
	
	void addLocalNotificationAndroid(int tag, long time) {
		using (AndroidJavaObject activity = new AndroidJavaObject("net.prirobex.localnotification.localNotification")) {
			activity.Call("showLocalNotification", message[0], Application.productName, (int)time, tag);
		}
	}
	
	public void CancelLocalNotification() {
		#if UNITY_ANDROID && !UNITY_EDITOR
		using (AndroidJavaObject activity = new AndroidJavaObject("net.prirobex.localnotification.localNotification")) {
			for(int i = 0; i < message.Length; i++){
				activity.Call("cancelLocalNotification", i);
			}
		}
		#endif
	}
}
