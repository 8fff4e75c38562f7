/*
 * Button handlers: ShowShopWindow activates the assigned window, and TapCloseSnsWindow destroys
 * any SNS, ad, review or quit panel it finds by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseSnsWindow : MonoBehaviour
{
    public GameObject showWindow;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //点击Sns后，展示主界面
    public void ShowShopWindow()
    {
        Debug.Log("进入");
        showWindow.SetActive(true);
    }


    //按钮点击关闭
    public void TapCloseSnsWindow()
    {
        // GameObject.Find returns only active objects, and only the first match, so each tap
        // removes at most one of each kind.
        if (GameObject.Find("SnsWindow(Clone)") != null)
        {
            Destroy(GameObject.Find("SnsWindow(Clone)"));
        }
        if (GameObject.Find("AdPopWindow") != null)
        {
            Destroy(GameObject.Find("AdPopWindow"));
        }
        if (GameObject.Find("ReviewWindow(Clone)") != null)
        {
            Destroy(GameObject.Find("ReviewWindow(Clone)"));
        }
        if (GameObject.Find("BackKeyPanel") != null)
        {
            Destroy(GameObject.Find("BackKeyPanel"));
        }
    }
}
