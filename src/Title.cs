/*
 * Runs the title screen. It starts loading the HouseAd scene additively and the main scene in the
 * background, with activation held back for both. It shows the logo for two seconds, or less if
 * the player clicks, then fades it out over half a second. It then starts the BGM, applies the
 * saved sound settings and lets HouseAd activate. Clicked lets the main scene activate only while
 * no valid HouseAd scene exists. The logo sound plays after 0.5 seconds unless the saved isSe
 * value is false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Title : MonoBehaviour
{
    private AsyncOperation mainAsync;
    private AsyncOperation houseAdAsync;

    public GameObject logo;
    private bool isLogo;
    private float logoTime;

    public static bool isShowAD;
    public static Text te;

    private bool isReq;

    void Start()
    {
        houseAdAsync = SceneManager.LoadSceneAsync("HouseAd", LoadSceneMode.Additive);
        // Holding activation lets the scene finish loading without appearing until the logo has
        // gone.
        houseAdAsync.allowSceneActivation = false;
        mainAsync = SceneManager.LoadSceneAsync("main");
        mainAsync.allowSceneActivation = false;
        if (PlayerPrefs.HasKey("isSe"))
        {
            // A stored "false" skips the delayed logo sound; bool.Parse throws on any string other
            // than true or false.
            if (!bool.Parse(PlayerPrefs.GetString("isSe")))
            {
                return;
            }
        }
        Invoke("Play", 0.5f);
    }

    void Update()
    {
        if (!isLogo)
        {
            if (logoTime > 2.0f)
            {
                Color logoColor = logo.GetComponent<Image>().color;
                // Alpha drops by 2 per second, so a fully opaque logo takes 0.5 seconds to
                // disappear.
                logoColor.a -= (1.0f / 0.5f) * Time.deltaTime;
                logo.GetComponent<Image>().color = logoColor;

                if (logoColor.a <= 0.0f)
                {
                    GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayBGM(SoundManager.BGM.MAIN, true);

                    if (PlayerPrefs.HasKey("isBgm"))
                    {
                        if (!bool.Parse(PlayerPrefs.GetString("isBgm")))
                            GameObject.Find("SoundManager").GetComponent <SoundManager>().OffBGM();
                    }
                    if (PlayerPrefs.HasKey("isSe"))
                    {
                        if (!bool.Parse(PlayerPrefs.GetString("isSe")))
                            GameObject.Find("SoundManager").GetComponent<SoundManager>().OffSE();
                    }

                    Destroy(logo);
                    isLogo = true;
                    Debug.Log(".................................................你好全世界,Welcome To BBQ");
                    TalkingDataGA.DoCallAD("gdt");
                    houseAdAsync.allowSceneActivation = true;
                }
            }
            else
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Setting 2.0 and then adding deltaTime below pushes logoTime past the
                    // threshold, so the fade starts on the next frame.
                    logoTime = 2.0f;
                }
            }

            logoTime += Time.deltaTime;
        }


    }



    public static void SetVersion(string version)
    {

    }

    public void Clicked(UnityEngine.EventSystems.BaseEventData eventData)
    {

        Debug.Log("Clicked");

        // While a valid HouseAd scene exists, the click does nothing.
        if (!SceneManager.GetSceneByName("HouseAd").IsValid())
        {
            mainAsync.allowSceneActivation = true;
        }

    }

    private void Play()
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TITLE_LOGO);
    }
}
