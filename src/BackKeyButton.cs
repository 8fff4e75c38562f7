/*
 * Handles the quit panel's two buttons: TapEnd finds the BackKeyManager object and quits through
 * its BackKey, and TapReturn destroys this panel and plays the cancel sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackKeyButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TapEnd()
    {
        GameObject.Find("BackKeyManager").GetComponent<BackKey>().TapAppliEnd();
    }

    public void TapReturn()
    {
        Destroy(this.gameObject);
        // ウィンドウを閉じる音
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
    }
}
