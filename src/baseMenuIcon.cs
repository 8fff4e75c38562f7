/*
 * Opens one menu window per icon type. A click does nothing if that icon's window clone already
 * exists. Otherwise it destroys the other four window clones, found by name, and instantiates
 * openWindow under the object named window. Windows are recognised only by their clone names in
 * the scene.
 */
using UnityEngine;

public class baseMenuIcon : MonoBehaviour {
    
    /// <summary>
    /// The value chooses which window counts as already open and which others are closed.
    /// </summary>
    public enum ICON{
		FOOD = 0,
		CUSTOMER = 1,
		BUILD = 2,
		SHOP = 3,
        OPTION = 4,
	}

    public GameObject openWindow;
    public ICON iconType;

    public void Start()
    {

    }

    public void Update()
    {

    }

    public void OnClick()
    {
        // These lookups rely on the (Clone) suffix that Instantiate adds to prefab copies.
        GameObject foodlist = GameObject.Find("foodList(Clone)");
		GameObject building = GameObject.Find("buildViewRoot(Clone)");
		GameObject zukan = GameObject.Find ("zukan(Clone)");
        GameObject shop = GameObject.Find("shopWindow(Clone)");
        GameObject optionWindow = GameObject.Find("OptionWindow(Clone)");

        // A second click on an icon whose window is open returns here, so no duplicate window is
        // made.
        switch (iconType)
        {
            case ICON.FOOD: if (foodlist != null) { return; } break;
            case ICON.BUILD: if (building != null) { return; } break;
            case ICON.CUSTOMER: if (zukan != null) { return; } break;
            case ICON.OPTION: if (optionWindow != null) { return; } break;
            case ICON.SHOP: if (shop != null) { return; } break;
        }

        switch (iconType)
        {
            case ICON.FOOD:
                // Each case closes every window but its own, so the new window is the only one of
                // these five left.
                Destroy(GameObject.Find("buildViewRoot(Clone)"));
					Destroy(GameObject.Find("zukan(Clone)"));
					Destroy(GameObject.Find("shopWindow(Clone)"));
                Destroy(GameObject.Find("OptionWindow(Clone)"));
                break;
            case ICON.BUILD:
                Destroy(GameObject.Find("foodList(Clone)"));
					Destroy(GameObject.Find("zukan(Clone)"));
					Destroy(GameObject.Find("shopWindow(Clone)"));
                Destroy(GameObject.Find("OptionWindow(Clone)"));
                break;
            case ICON.CUSTOMER:
                Destroy(GameObject.Find("foodList(Clone)"));
                Destroy(GameObject.Find("buildViewRoot(Clone)"));
                Destroy(GameObject.Find("shopWindow(Clone)"));
                Destroy(GameObject.Find("OptionWindow(Clone)"));
                break;
            case ICON.OPTION:
                Destroy(GameObject.Find("foodList(Clone)"));
                Destroy(GameObject.Find("buildViewRoot(Clone)"));
                Destroy(GameObject.Find("shopWindow(Clone)"));
					Destroy(GameObject.Find("zukan(Clone)"));
                break;
            case ICON.SHOP:
                Destroy(GameObject.Find("foodList(Clone)"));
                Destroy(GameObject.Find("buildViewRoot(Clone)"));
					Destroy(GameObject.Find("OptionWindow(Clone)"));
					Destroy(GameObject.Find("zukan(Clone)"));
                break;
        }



        // The new window sits 52 units above the parent's origin at unit scale; the scale is reset
        // because setting transform.parent keeps world scale.
        Vector3 adjustPos = new Vector3(0.0f, 52.0f, 0.0f);
		Vector3 adjustScale = new Vector3 (1.0f, 1.0f, 1.0f);
		GameObject parentObj = GameObject.Find("window");
		GameObject setObj = Instantiate (openWindow);
		setObj.transform.parent = parentObj.transform;
		setObj.transform.localPosition = adjustPos;
		setObj.transform.localScale = adjustScale;
    }
}
