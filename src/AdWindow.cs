/*
 * A yes/no prompt for a rewarded video. Yes plays the OK sound, calls `ShowRewardedVideo` on the
 * object named AdMobMediationController if that object exists, and closes the window. No, or the
 * Escape key (the Android back button), plays the cancel sound and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class AdWindow : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // `GetKeyUp` fires once per release, so `TapNoButton` runs only once per press.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            this.TapNoButton();
        }
    }

    // 「Yes」 ボタンのタップ
    public void TapYesButton()
    {
        Debug.Log("第一句_________________");
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        GameObject admob = GameObject.Find("AdMobMediationController");

        // If no object with that name exists, the window still closes, but no video is shown.
        if (admob)
        {
            try {
                admob.GetComponent<AdMobMediationController>().ShowRewardedVideo();
            }
            catch (Exception) {
                throw;
            }
            Debug.Log("ad prefab is not null--------------------------------09-01-----");
        }

        Debug.Log("第二句_________________");
        // The window destroys itself on both buttons, so each prompt is answered once.
        Destroy(this.gameObject);
    }
    IEnumerator WaitJiLi()
    {
        yield return new WaitForSeconds(16f);
    }

    // 「No」 ボタンのタップ
    public void TapNoButton()
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
        Destroy(this.gameObject);
    }
}
