/*
 * Turns background music on or off by updating the game manager's BGM flag and calling the sound
 * manager. It also asks the current Android activity to run its `_MovieAdShow` method.
 */
using UnityEngine;

public class soundCon : MonoBehaviour
{
    public void openSound()
    {
        // The flag check makes a repeated call a no-op, so `OnBGM` and `OffBGM` run only on a real
        // change.
        if (!scriptManager.gameManagerScript.GetIsBgm())
        {
            scriptManager.gameManagerScript.SetIsBgm(true);
            scriptManager.soundManagerScript.OnBGM();
        }
    }

    public void stopSound()
    {
        if (scriptManager.gameManagerScript.GetIsBgm())
        {
            scriptManager.gameManagerScript.SetIsBgm(false);
            scriptManager.soundManagerScript.OffBGM();
        }
    }

    public void F_PlayVideoAD()
    {
        // `AndroidJavaClass` works only in an Android player; the using blocks release the Java
        // references after the call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("_MovieAdShow", string.Empty);
            }
        }
    }
}
