/*
 * Cooking queue: Add appends a food ID with a double-XP flag, and the first item starts cooking
 * through Init and tells bachan to cook. Update advances cookTime unless the story is stopped or a
 * window is open, turning the needle and widening the gauge. On completion it adds stock and XP,
 * refreshes the food window, pops the head, then starts the next item or destroys itself. stack
 * and isDoubleXPList are parallel lists whose entry 0 is the item being cooked; Save and Load
 * persist both lists plus the elapsed time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class foodTimer : MonoBehaviour {

    private float cookTime;
    private float cookFinishTime = 3.0f;

    /**	コンテスト用　	*/
    public List<int> stack = new List<int>();
    public List<bool> isDoubleXPList = new List<bool>();
    /**	コンテスト用　	*/

    private bool isCooking;
    private int foodID = -1;
    private bool isDoubleXP;

    public Image needle;
    public Image gauge;
    private const float gaugeLength = 41.0f;

    public Image stackBG;
    public Text stackText;

    // Use this for initialization
    void Start () {

        
    }
	
	// Update is called once per frame
	void Update () {

        //調理開始
        if(isCooking == true) {

            // ストーリーが止まった場合終了
            if (bachan.isStoryStop == true)
            {
                return;
            }

            // ウィンドウが開かれた場合終了
            if (gameManager.windowOpen > 0)
            {
                return;
            }

            RectTransform rt = needle.GetComponent<RectTransform>();

            rt.Rotate(0, 0, -3.0f);
            // Progress runs from 0 to 1; the first half slerps the needle from 0 to 180 degrees,
            // so 0.25 gives 90, and the second half continues from 180 toward -359.
            float rotateScale = Mathf.Min(cookTime / cookFinishTime, 1.0f);
            if(rotateScale < 0.5f)
            {
                rt.rotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(0, 0, 180), rotateScale * 2);
            }
            else
            {
                rt.rotation = Quaternion.Slerp(Quaternion.Euler(0, 0, 180), Quaternion.Euler(0, 0, -359), (rotateScale - 0.5f) * 2);
            }

            cookTime += Time.deltaTime;

            // Example: cookTime 1.5 of 3 gives width 20.5 and x offset (20.5-41)/2 = -10.25.
            float gaugeScale = Mathf.Min(cookTime / cookFinishTime, 1) * gaugeLength;

            RectTransform rt2 = gauge.GetComponent<RectTransform>();
            rt2.sizeDelta = new Vector2(gaugeScale, 7);
            rt2.localPosition = new Vector3((gaugeScale - gaugeLength) / 2, rt2.localPosition.y, rt2.localPosition.z);

            //調理完了
            if (cookTime >= cookFinishTime) {
                //バチャーンモーション切り替え
                //在庫+1
                isCooking = false;
                scriptManager.foodStockManagerScript.AddStock(foodID);
                scriptManager.foodManagerScript.AddFoodExp(foodID, isDoubleXP);

                GameObject obj = GameObject.Find("foodWindow");
                if (obj != null)
                {
                    obj.GetComponent<foodWindow>().SetFoodStockImage();
                }

                // Both lists drop their head together, keeping them the same length.
                isDoubleXPList.RemoveAt(0);
                stack.RemoveAt(0);

                stackText.text = stack.Count.ToString();
                // Init resets cookTime to zero and reads the next item's time.
                if (stack.Count != 0) {
                    Init();
                }

                if (stack.Count == 0)
                {
                    GameObject.Find("bachan").SendMessage("toIdle");
                    scriptManager.soundManagerScript.StopSpecialSE();

                    // DestroyImmediate removes the object within this frame.
                    DestroyImmediate(this.gameObject);
                }
            }
        }

	}

    public void Init()
    {
        isCooking = true;
        foodID = stack[0];
        isDoubleXP = isDoubleXPList[0];
        cookTime = 0;
        cookFinishTime = scriptManager.foodManagerScript.GetTime(foodID);

        // Fever mode replaces the food's own time with 1/feverSpeedRate.
        if (scriptManager.gameManagerScript.isFeverMode) {
            cookFinishTime = 1.0f/gameManager.feverSpeedRate;
        }

        RectTransform rt = gauge.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(0, 7);
    }

    /// <summary>
    /// 次々flagを追加できるようにする
    /// </summary>
    public void Add(int id, bool isDouble)
    {
        isDoubleXPList.Add(isDouble);

        stack.Add(id);

        // Only the first queued item starts cooking; later ones wait until earlier ones finish.
        if (stack.Count == 1)
        {
            Init();
            GameObject.Find("bachan").SendMessage("toCook");
        }

        stackText.text = stack.Count.ToString();  
    }

    public void Clear()
    {
        stack.Clear();
        isDoubleXPList.Clear();
    }

    /// <summary>
    /// ヨイショ
    /// </summary>
    public void HurryUp()
    {
        // Each call adds half a second of progress, and completion is checked in Update.
        cookTime = cookTime + 0.5f;
    }

    public int GetStackNum()
    {
        return stack.Count;
    }


    public int GetFoodID(int index)
    {
        // Returns -1 for an index at or past the end of the queue.
        if (index >= stack.Count)
        {
            return -1;
        }
        return stack[index];
    }

    /// <summary>
    /// セーブしますよ
    /// </summary>
    public void Save()
    {
        for (int i = 0; i < stack.Count; i++)
        {
            PlayerPrefs.SetInt("foodTimerStack" + i.ToString(), stack[i]);
            PlayerPrefs.SetString("isDoubleXPList" + i.ToString(), isDoubleXPList[i].ToString());
        }
        // The count is saved so that Load reads only this many per-index keys.
        PlayerPrefs.SetInt("foodTimerStackCount", stack.Count);
        PlayerPrefs.SetFloat("foodTimerCookTime", cookTime);
    }

    /// <summary>
    /// ロードします
    /// </summary>
    public void Load()
    {
        int max = PlayerPrefs.GetInt("foodTimerStackCount");
        

        for (int i = 0; i < max; i++)
        {
            // Re-adding through Add restarts the first item through Init with cookTime 0, so the
            // saved elapsed time is applied after the loop.
            Add(PlayerPrefs.GetInt("foodTimerStack" + i.ToString()), bool.Parse(PlayerPrefs.GetString("isDoubleXPList" + i.ToString())));
            GameObject.Find("bachan").GetComponent<bachan>().isFoodTimer = true;
        }
        cookTime = PlayerPrefs.GetFloat("foodTimerCookTime");

    }


}
