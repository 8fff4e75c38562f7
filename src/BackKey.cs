/*
 * Watches for the Escape key, which is the Android back key, and uses it to open or close a quit
 * panel placed under the Canvas. In the game scene, when no tutorial step is running, any open
 * window or popup takes the key and nothing else happens. On the title scene, a loaded HouseAd
 * scene is unloaded first. Otherwise the first press creates the panel and the next press destroys
 * it, and TapAppliEnd quits the app.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BackKey : MonoBehaviour
{
    /// <summary>
    /// Android版Backボタン処理
    /// </summary>
    /// 

    public GameObject backKeyPrefab = null;
    /// <summary>
    /// The panel instance this component created; null means no panel is open, and this is the
    /// state each press toggles.
    /// </summary>
    GameObject backKeyData = null;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            //ゲーム中の処理
            if (GameObject.Find("gameManager") != null)
            {
                // The window checks run only when tutorial progress is NONE; during a tutorial
                // step they are skipped and the press goes straight to the panel toggle.
                if (scriptManager.tutorialManagerScript.GetProgress() == tutorialManager.PROGRESS.NONE)
                {
                    //ウィンドウ開いてる時
                    if (gameManager.windowOpen != 0)
                    {
                        return;
                    }
                    //レビューウィンドウ
                    if (GameObject.Find("ReviewWindow(Clone)") != null)
                    {
                        return;
                    }
                    //Snsウィンドウ
                    if (GameObject.Find("SnsWindow(Clone)") != null)
                    {
                        return;
                    }
                    //イベントウィンドウ
                    if (GameObject.Find("EventManager(Clone)") != null)
                    {
                        return;
                    }
                    //調理中はだめ
                    if (GameObject.Find("cookWindow(Clone)") != null)
                    {
                        return;
                    }
                    if (GameObject.Find("AdPopWindow") != null)
                    {
                        return;
                    }
                }
                
            }
            //タイトル中の処理
            else if (GameObject.Find("Title"))
            {
                // IsValid is true only while a scene with that name is loaded; returning after the
                // unload uses up this press, so the panel does not also open.
                if (SceneManager.GetSceneByName("HouseAd").IsValid())
                {
                    SceneManager.UnloadScene("HouseAd");
                    return;
                }
            }

            // Unity's overloaded == treats a destroyed object as null, so if the panel was
            // destroyed elsewhere, the next press creates a new one instead of closing.
            if(backKeyData != null)
            {
                Destroy(backKeyData);
                backKeyData = null;
                return;
            }

            backKeyData = Instantiate(backKeyPrefab);
            // CloseSnsWindow looks for the panel by this name.
            backKeyData.name = "BackKeyPanel";
            // Passing false keeps the prefab's local layout instead of its world position.
            backKeyData.transform.SetParent(GameObject.Find("Canvas").transform, false);

        }

    }

    public void TapAppliEnd()
    {
        Application.Quit();
    }
}
