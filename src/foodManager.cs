/*
 * Holds the data for up to 64 foods. Load fills foodParam from the Data/foodParam resource and
 * then overlays the saved level, XP, like count and unlock flags from PlayerPrefs; Save writes
 * these back per index. AddFoodExp adds XP, raises the level using levelUpValue, and unlocks each
 * food whose base food reaches its needed level, reporting each unlock to infomationManager. The
 * isNew flags set on unlock drive newMarkMenuIcon, which is refreshed after each change. The
 * remaining methods read foodParam by index, and GetRevenue and GetTime derive their values.
 */
using UnityEngine;

public class foodManager : MonoBehaviour
{

    public const int maxLevel = 20;

    public int foodLevelStep = 10;        //  1レベルアップで解放される食べ物数
    public GameObject tableFood;

    /// <summary>
    /// These values are the ints stored in PARAM.foodType; canFitFood treats ALL and ETC as
    /// filters.
    /// </summary>
    public enum FOODTYPE
    {
        NORMAL = 0,
        MAIN,
        SUB,
        DRINK,
        ALCOHOL,
        ETC,
        ALL,
    };

    /// <summary>
    /// The descriptive fields come from the resource in Load, while level, XP, likeCount, canCook
    /// and isNew are also saved and restored.
    /// </summary>
    [System.Serializable]
    public struct PARAM
    {
        public int ID;
        /// <summary>名称 </summary>
        public string name;
        //説明文
        public string explain;
        /// <summary>必要料理のID </summary>
        public int baseFoodID;
        /// <summary>必要料理に必要なレベル </summary>
        public int baseFoodLevel;
        //ランク
        public int rank;
        /// <summary>コスト </summary>
        public int cost;
        /// <summary>利益 </summary>
        public int revenue;
        /// <summary>耐久値 </summary>
        public int life;
        /// <summary>作れる数</summary>
        public int num;
        /// <summary>
        /// Base cooking time; GetTime scales it by buildManager.cookSpeed.
        /// </summary>
        public float time;
        /// <summary>料理の種類</summary>
        public int foodType;

        /// <summary>レベル</summary>
        public int level;
        /// <summary>現在の経験値 最大値は経験値</summary>
        public int XP;
        public int likeCount; //チンしたらXPに足される

        public bool canCook;
        public bool isNew;

    }
    public const int FOODMAX = 64;
    public PARAM[] foodParam = new PARAM[FOODMAX];

    /// <summary>
    /// XP needed to leave each level, indexed by the current level; GetNextLevel only reads it
    /// below maxLevel.
    /// </summary>
    public int[] levelUpValue = new int[maxLevel];

    public Texture2D[] foodTexture = new Texture2D[FOODMAX];

    public Sprite[] foodNameSprite = new Sprite[FOODMAX];

    public GameObject newMarkMenuIcon;
    // Use this for initialization
    void Start()
    {
        newMarkMenuIcon.SetActive(isThereNew());
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Adds 1 times gameManager.XpRate, doubled when isDoubleXP is true, caps XP at 999, then
    /// levels up for as long as XP covers the next requirement.
    /// </summary>
    public void AddFoodExp(int id, bool isDoubleXP)
    {
        //経験値をただ足すだけ //経験値処理とレベルUP処理のみ

        int add = 1;
        if (isDoubleXP)
        {
            add *= 2;
        }
        foodParam[id].XP += add * gameManager.XpRate;

        // The cap applies before the max-level check, so XP still accumulates at max level.
        foodParam[id].XP = Mathf.Min(foodParam[id].XP, 999);

        if (foodParam[id].level >= maxLevel)
        {
            return;
        }

        bool loop = true;
        // For example, at level 3 with XP 25, levelUpValue[3] of 10 and levelUpValue[4] of 12, the
        // food reaches level 4 with 15 XP, then level 5 with 3 XP, and stops if levelUpValue[5] is
        // above 3.
        while (loop)
        {
            if (foodParam[id].level < GetMaxLevel())//料理指定Lv＜料理LVMAX
            {
                int nextLvExp = GetNextLevel(id);

                if (foodParam[id].XP >= nextLvExp)
                {
                    foodParam[id].XP -= GetNextLevel(id);
                    foodParam[id].level++;

                    GameObject.Find("infomationManager").SendMessage("EntryLevelUpInfo", id);
                    // needLevel =料理レベル
                    for (int i = 0; i < FOODMAX; i++)
                    {
                        // Each level gained scans every food and unlocks those based on this one
                        // whose needed level is now met; foods that are already cookable are
                        // skipped, so each is announced only once.
                        if (foodParam[i].baseFoodID == id
                            && !foodParam[i].canCook
                            && foodParam[i].baseFoodLevel <= foodParam[id].level)
                        {
                            foodParam[i].canCook = true;
                            foodParam[i].isNew = true;
                            GameObject.Find("infomationManager").SendMessage("EntryAddFoodInfo", i);
                        }
                    }
                }
                else
                {
                    loop = false;
                }
            }
            else
            {
                loop = false;
            }
        }
        newMarkMenuIcon.SetActive(isThereNew());
    }

    /// <summary>
    /// An out-of-range id logs a message, pauses the editor with Debug.Break and returns -1.
    /// </summary>
    public int GetNumPerCook(int id)
    {
        if (id >= 0 && id < FOODMAX)
        {
            return foodParam[id].num;
        }
        else
        {
            Debug.Log("おかしなIDが指定されました");
            Debug.Break();
            return -1;
        }
    }

    public Sprite GetSprite(int id)
    {
        // Creates a new Sprite covering the whole texture with a centered pivot on every call.
        Rect rec = new Rect(0, 0, foodTexture[id].width, foodTexture[id].height);
        Vector2 pivot = new Vector2(0.5f, 0.5f);
        return Sprite.Create(foodTexture[id], rec, pivot);
    }
    public Texture2D GetTexture(int id)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("GetTextureFoodID : " + id);
        }
        return foodTexture[id];
    }

    //->foodNameSprite[index]
    //名前を画像で管理する
    public Sprite GetFoodNameSprite(int id)
    {
        return foodNameSprite[id];
    }

    //テーブル料理を出す
    public void SetTableFood(GameObject dummy, int id, GameObject customer, bool isLoad = false, int i = 0)
    {
        //ダミーテーブルに開始
        GameObject realTable = Instantiate(tableFood, dummy.transform.position, Quaternion.identity);
        // The table object receives the food id through SetTexture and is handed to the customer,
        // through LoadAddFood with i when isLoad is true and through AddFood otherwise.
        realTable.SendMessage("SetTexture", id);
        if (isLoad)
        {
            customer.GetComponent<baseCustomer>().LoadAddFood(realTable, i);
        }
        else
        {
            customer.GetComponent<baseCustomer>().AddFood(realTable);

        }

    }

    public bool canCook(int index)
    {
        return foodParam[index].canCook;
    }

    public int GetBaseFoodID(int index)
    {
        return foodParam[index].baseFoodID;
    }

    public int GetBaseFoodID(string baseFoodName)
    {
        // Searches the resource list by name and returns the matching index, or -1 when nothing
        // matches; Load treats -1 as having no base food.
        Entity_foodParam entity = Resources.Load("Data/foodParam") as Entity_foodParam;

        for (int i = 0; i < entity.param.Count; i++)
        {
            if (entity.param[i].NAME == baseFoodName)
            {
                return i;
            }
        }
        return -1;
    }

    public int GetBaseFoodlevel(int index)
    {
        return foodParam[index].baseFoodLevel;
    }
    public string GetFoodName(int id)
    {
        return foodParam[id].name;
    }
    public string GetExplain(int id)
    {
        return foodParam[id].explain;
    }

    public int GetMaxLevel()
    {
        return maxLevel;
    }

    public int GetLevel(int id)
    {
        return foodParam[id].level;
    }
    public int GetXP(int id)
    {
        return foodParam[id].XP;
    }
    //次のレベルにはどのくらいXPが必要か
    public int GetNextLevel(int id)
    {
        // Returning 0 at maxLevel keeps levelUpValue from being read at index 20, past its last
        // entry.
        if (foodParam[id].level == maxLevel)
        {
            return 0;
        }
        return levelUpValue[foodParam[id].level];
    }
    public int GetCost(int id)
    {
        return foodParam[id].cost;
    }
    public int GetRevenue(int id)
    {
        // For example, a cost of 100 and a revenue of 50 give 150.
        return foodParam[id].revenue + foodParam[id].cost;
    }

    public int GetLife(int id)
    {
        return foodParam[id].life;
    }
    public int GetRank(int id)
    {
        return foodParam[id].rank;
    }
    public float GetTime(int id)
    {
        return foodParam[id].time * buildManager.cookSpeed;

    }
    public int GetType(int id)
    {
        return foodParam[id].foodType;
    }

    //料理の製作可能フラグと、前提条件の料理が揃っている場合を含めて作成可能であるかをチェックする
    public bool canCookOrAlmostCanCook(int id)
    {
        // True when the food is cookable, or when it has a base food and that base food is
        // cookable.
        return (foodParam[id].canCook ||
            (foodParam[id].baseFoodID != -1 && foodParam[foodParam[id].baseFoodID].canCook));
    }

    public bool canFitFood(int id, FOODTYPE filterType)
    {
        // NORMAL, MAIN and SUB need an exact type match, and ETC also accepts DRINK and ALCOHOL. A
        // DRINK or ALCOHOL filter, or any unnamed value, logs a message, calls Debug.DebugBreak
        // and returns false.
        switch (filterType)
        {
            case FOODTYPE.ALL:
                return true;
            case FOODTYPE.NORMAL:
            case FOODTYPE.MAIN:
            case FOODTYPE.SUB:
                if (foodParam[id].foodType == (int)filterType)
                {
                    return true;
                }
                break;
            case FOODTYPE.ETC:
                if (foodParam[id].foodType == (int)FOODTYPE.DRINK
                    || foodParam[id].foodType == (int)FOODTYPE.ALCOHOL
                    || foodParam[id].foodType == (int)FOODTYPE.ETC)
                {
                    return true;
                }
                break;
            default:
                Debug.Log("ソートエラー!!!");
                Debug.DebugBreak();
                break;
        }
        return false;
    }

    //isNewを見るだけ
    public bool isNew(int foodID)
    {
        return foodParam[foodID].isNew;
    }

    //共通リセット機構
    public void deleteNew(int foodID)
    {
        foodParam[foodID].isNew = false;
        // Refreshes the menu icon so it hides once the last new flag is cleared.
        newMarkMenuIcon.SetActive(isThereNew());
    }

    //isNewを見るだけ
    public bool isThereNew()
    {
        // Returns at the first food flagged as new, or false when none are flagged.
        for (int i = 0; i < FOODMAX; i++)
        {
            if (foodParam[i].isNew)
            {
                return true;
            }
        }
        return false;
    }

    //デバッグ 全料理解放
    public void CanCookAll()
    {
        for (int i = 0; i < FOODMAX; i++)
        {
            // Only foods that were not yet cookable are flagged as new before unlocking.
            if (!foodParam[i].canCook)
            {
                foodParam[i].isNew = true;
            }
            foodParam[i].canCook = true;
        }
        newMarkMenuIcon.SetActive(isThereNew());
    }

    public bool isFoodComp()
    {
        // True only when all 64 entries are cookable.
        for (int i = 0; i < FOODMAX; i++)
        {
            if (!foodParam[i].canCook)
            {
                return false;
            }
        }
        return true;
    }
    public void Save()
    {
        // Keys are the field name plus the index, such as foodParamLevel3; bools are stored as
        // their ToString text so Load can read them with bool.Parse.
        for (int i = 0; i < foodParam.Length; i++)
        {
            PlayerPrefs.SetInt("foodParamLevel" + i.ToString(), foodParam[i].level);
            PlayerPrefs.SetInt("foodParamXP" + i.ToString(), foodParam[i].XP);
            PlayerPrefs.SetInt("foodParamLikeCount" + i.ToString(), foodParam[i].likeCount);
            PlayerPrefs.SetString("foodParamCanCook" + i.ToString(), foodParam[i].canCook.ToString());
            PlayerPrefs.SetString("foodParamIsNew" + i.ToString(), foodParam[i].isNew.ToString());
        }
    }

    public void Load()
    {
        // The first pass rebuilds defaults from the resource: level 1, no XP, and cookable only
        // when no base food is named.
        Entity_foodParam itemData = Resources.Load("Data/foodParam") as Entity_foodParam;


        for (int i = 0; i < itemData.param.Count; i++)
        {
            //初期ステータスの決定
            foodParam[i].ID = itemData.param[i].ID;
            foodParam[i].name = itemData.param[i].NAME;
            foodParam[i].explain = itemData.param[i].EXPLAIN;
            // The base food is resolved by name, which reloads the resource for each food.
            foodParam[i].baseFoodID = GetBaseFoodID(itemData.param[i].NEED_FOOD);
            foodParam[i].baseFoodLevel = itemData.param[i].NEED_LVL;
            // RANK is stored one lower, so a resource RANK of 1 becomes 0.
            foodParam[i].rank = itemData.param[i].RANK - 1;
            foodParam[i].cost = itemData.param[i].COST;
            foodParam[i].revenue = itemData.param[i].REVENUE;
            foodParam[i].life = itemData.param[i].LIFE;
            foodParam[i].num = itemData.param[i].NUM;
            foodParam[i].time = itemData.param[i].TIME;
            // A TYPE string not listed here leaves foodType unchanged, which is 0 (NORMAL) on a
            // fresh array.
            switch (itemData.param[i].TYPE)
            {
                case "ごはん":
                    foodParam[i].foodType = (int)FOODTYPE.NORMAL;
                    break;
                case "メイン":
                    foodParam[i].foodType = (int)FOODTYPE.MAIN;
                    break;
                case "サブ":
                    foodParam[i].foodType = (int)FOODTYPE.SUB;
                    break;
                case "飲み物":
                    foodParam[i].foodType = (int)FOODTYPE.DRINK;
                    break;
                case "アルコール":
                    foodParam[i].foodType = (int)FOODTYPE.ALCOHOL;
                    break;
                case "その他":
                    foodParam[i].foodType = (int)FOODTYPE.ETC;
                    break;
            }
            foodParam[i].level = 1;
            foodParam[i].XP = 0;
            foodParam[i].likeCount = 0;
            foodParam[i].canCook = false;
            foodParam[i].isNew = false;
            if (foodParam[i].baseFoodID == -1)
            {
                foodParam[i].canCook = true;
            }
        }

        //lvもしくは作れるかを保存データから読み込む
        if (PlayerPrefs.HasKey("foodParamLevel0"))
        {
            // The presence of foodParamLevel0 is treated as an existing save, and saved values
            // then replace the defaults for every index.
            for (int i = 0; i < foodParam.Length; i++)
            {
                foodParam[i].level = PlayerPrefs.GetInt("foodParamLevel" + i.ToString());
                // Saved levels above maxLevel are reduced to maxLevel.
                if (foodParam[i].level > GetMaxLevel())
                {
                    foodParam[i].level = GetMaxLevel();
                }
                foodParam[i].XP = PlayerPrefs.GetInt("foodParamXP" + i.ToString());
                foodParam[i].likeCount = PlayerPrefs.GetInt("foodParamLikeCount" + i.ToString());
                // bool.Parse reads the True or False text written by Save.
                foodParam[i].canCook = bool.Parse(PlayerPrefs.GetString("foodParamCanCook" + i.ToString()));
                foodParam[i].isNew = bool.Parse(PlayerPrefs.GetString("foodParamIsNew" + i.ToString()));

            }
        }
    }

}
