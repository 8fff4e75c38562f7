/*
 * Food window that, on enable, shows the complete button when foodManager reports completion,
 * creates the completion object once per save, and notifies the tutorial manager.
 * SetFoodStockImage refreshes all six stock slots, and CreateCompButton creates the completion
 * object if none exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class foodWindow : MonoBehaviour {

    public GameObject foodCompleteButton;

    public GameObject compPrefab;
    private GameObject compData;
    private bool isFirstCompCreate;
    public GameObject effectPrefab;
    public GameObject content;

    private const int foodStockNum = 6;
    public GameObject[] foodStockList = new GameObject[foodStockNum];

    public GameObject[] table = new GameObject[2];

    // Use this for initialization
    void Awake ()
    {

        // Only the key's presence counts; its value is never read.
        isFirstCompCreate = PlayerPrefs.HasKey("isFirstCompCreate");
    }

    void Start () {
        foodCompleteButton.SetActive(scriptManager.foodManagerScript.isFoodComp());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable()
    {
        foodCompleteButton.SetActive(scriptManager.foodManagerScript.isFoodComp());

        FirstCreateComp();

        //チュートリアル
        GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
    }

    public void SetFoodStockImage()
    {
        for (int i = 0; i < foodStockNum; i++) {
            foodStockList[i].GetComponent<foodStockList>().Reset();
        }
    }

    /// <summary>
    /// コンプボタンは外から作れる
    /// </summary>
    public void CreateCompButton()
    {
        if (compData == null)
        {
            compData = Instantiate(compPrefab);
            // SetParent without false keeps the object's world position.
            compData.transform.SetParent(this.transform);
        }
    }

    /// <summary>
    /// 初めて経験値がMAXになった際に一回だけ生成
    /// </summary>
    public void FirstCreateComp()
    {
        // Requires no existing completion object, no earlier creation, and completion reported by
        // foodManager.
        if (compData == null && !isFirstCompCreate && scriptManager.foodManagerScript.isFoodComp())
        {
            isFirstCompCreate = true;
            PlayerPrefs.SetInt("isFirstCompCreate",1);
            compData = Instantiate(compPrefab);
            compData.transform.SetParent(this.transform);

            GameObject obj = Instantiate(effectPrefab);
            obj.transform.SetParent(this.transform);
        }
    }

    /// <summary>
    /// 要らないかもしれない
    /// </summary>
    public void Reset()
    {
        content.GetComponent<foodListContent>().Reset();
    }
}
