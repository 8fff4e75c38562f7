/*
 * Drives the options screen. Start shows the off image on the BGM, sound-effect and push switches
 * whose saved setting is off. Each tap handler plays the OK sound, flips the matching flag in
 * gameManagerScript and, for BGM and sound effects, turns that audio on or off. The other buttons
 * open a help prefab under the Canvas or open URLs from gameManagerScript.
 */
using UnityEngine;

public class OptionButton : MonoBehaviour {

	public GameObject helpPrefab;
	public GameObject bgmButtonObj;
	public GameObject seButtonObj;
	public GameObject pushButtonObj;

	// Use this for initialization
	void Start () {
		
		// Only the off state is applied here, so each switch must start out showing its on image
		// for the display to match the settings.
		if (scriptManager.gameManagerScript.GetIsBgm()==false) {
			bgmButtonObj.GetComponent<switchImage>().SetOffImage();
		}
		if (scriptManager.gameManagerScript.GetIsSe()==false) {
			seButtonObj.GetComponent<switchImage>().SetOffImage();
		}
		if (scriptManager.gameManagerScript.GetIsPush()==false) {
			pushButtonObj.GetComponent<switchImage>().SetOffImage();
		}
	}

	public void TapBgmButton(){
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		if(scriptManager.gameManagerScript.GetIsBgm ()==true){
			scriptManager.gameManagerScript.SetIsBgm (false);
			scriptManager.soundManagerScript.OffBGM ();
		}else{
			scriptManager.gameManagerScript.SetIsBgm (true);
			scriptManager.soundManagerScript.OnBGM ();
		}
	}
	public void TapSeButton(){
		// The click is requested before the flag flips, while the old setting is still in force.
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		if(scriptManager.gameManagerScript.GetIsSe ()==true){
			scriptManager.gameManagerScript.SetIsSe (false);
			scriptManager.soundManagerScript.OffSE ();
		}else{
			scriptManager.gameManagerScript.SetIsSe (true);
			scriptManager.soundManagerScript.OnSE ();
		}
	}
	public void TapPushButton(){
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		if(scriptManager.gameManagerScript.GetIsPush ()==true){
			scriptManager.gameManagerScript.SetIsPush (false);
		}else{
			scriptManager.gameManagerScript.SetIsPush (true);
		}
	}

	public void TapHelpButton(){
		GameObject help = Instantiate (helpPrefab);
		help.transform.SetParent(GameObject.Find("Canvas").transform);
	}
	public void TapTOSButton(){
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		Application.OpenURL(scriptManager.gameManagerScript.GetTosUrl());
	}
	public void TapSctButton(){
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		Application.OpenURL(scriptManager.gameManagerScript.GetSctUrl());
	}
	public void TapPrivacyPolicyButton(){
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		Application.OpenURL(scriptManager.gameManagerScript.GetPrivacyPolicyUrl());
	}
}
