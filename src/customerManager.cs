/*
 * Keeps the customer table and the seat state for the shop, and decides when a customer enters and
 * which one it is. Awake loads every character's animation frames into one flat texture array.
 * Load fills paramList from the customer and eventOpen data assets, then restores saved progress
 * from PlayerPrefs. Update counts spanTime down; when it runs out, EntryCustomer instantiates the
 * customer prefab. ChoiceCustomer picks a weighted character and marks it in the shop, and
 * CalcCustomerPosition claims a free seat in isUsedPlace. customerNow is raised on each creation
 * and lowered in Bye.
 */
using UnityEngine;
using System.Collections.Generic;

public class customerManager : MonoBehaviour {
    public bool isEventDebug = false;
    /// <summary>
    /// Upper bound that AddSatisfaction clamps every customer's satisfaction to.
    /// </summary>
    public const int SATISMAX = 100;
    public const int FAVMAX = 3;
    public const int EVENTMAX = 10;
    /// <summary>
    /// Count of main story entries that SetIconNewMark checks, and the size of mainEventParam.
    /// </summary>
    private const int mainEventMax = 14;
    public const int customerMax = 10;
    [System.Serializable]
    public struct EVENTPARAM
    {
        public int satisfaction;
        public int foodID;
        public int foodLevel;
        public int addGBP;
    };
    [System.Serializable]
    public struct MAINEVENTPARAM
    {
        public int needGBP;
    };
    /// <summary>
    /// Seconds left before the next entry attempt; Update subtracts Time.deltaTime and
    /// CalcNextSpanTime refills it.
    /// </summary>
    public float spanTime = 0.0f;
    public float spanMin = 15.0f;
    public float spanMax = 60.0f;
    private const int placeMax = 12;
    private int texIndex = 0;
    /// <summary>
    /// Flat frame table with customerMax * animMax slots. GetTexture reads character c's frames
    /// starting at c * animMax, so the frame counts that Awake loads for each character must add up
    /// to exactly animMax.
    /// </summary>
    private Texture2D[] textureList = new Texture2D[ customerManager.customerMax * baseCustomer.animMax];
    //テスト用
    private GameObject randomEntry;
    /// <summary>
    /// Number of customers counted as present. EntryCustomer and CreateBackGroundCustomer raise it,
    /// Bye lowers it, and Save and Load persist it.
    /// </summary>
    private int customerNow = 0;
    public GameObject customerObject;
    public Sprite[] customerFace = new Sprite[customerMax];
    /// <summary>
    /// For each seat, the id of the customer in it, or -1 when the seat is free. Load sets every
    /// entry to -1 before restoring saved values.
    /// </summary>
    public int[] isUsedPlace = new int[placeMax];
    /// <summary>
    /// Whether each seat is unlocked. Only a seat that is enabled and holds -1 counts as empty.
    /// </summary>
    public bool[] enablePlace = new bool[placeMax];
    public Transform[] chairTransform;
    /// <summary>
    /// Filled in Start from chairTransform, so it needs at least as many entries as chairTransform.
    /// </summary>
    public Vector3[] chairBasePos;
    /// <summary>
    /// Scratch list of free seat indices; CalcCustomerPosition clears and rebuilds it on each call.
    /// </summary>
    private List<int> place = new List<int>();
    public GameObject zukanNewMark;
    /// <summary>
    /// True until the tutorial's first customer is chosen. While true it forces a 2-second spawn
    /// delay, and ChoiceCustomer forces character 0 during the CUSTOMER step.
    /// </summary>
    public bool isFirstCostomer = true;
    private int GBP;

    /// <summary>
    /// PARAM is a class, so each paramList entry is shared by reference with whoever receives it,
    /// for example through InitParam.
    /// </summary>
    [System.Serializable]
    public class PARAM
    {
        public int ID;
        public string name;
        public string explain;

        public MOVESPEED speedType;
        public int level;
        public int needFacility;
        public int weight;
        public bool canEntry;
        public bool isInShop;
        public bool isChild;
        public int entryCustomer;
        public int talkNumer;
        public int satisfaction;

        public bool isNew;
        public bool isNewComer;
        public bool isClear;
        public bool isOpen;
        
        /// <summary>
        /// Food ids a customer likes; isFavFood never matches a food id of -1.
        /// </summary>
        public int[] favFood = new int[FAVMAX];
        /// <summary>
        /// One flag per weekday, in the same order as daytable in Load; ChoiceCustomer indexes it
        /// with the current day.
        /// </summary>
        public bool[] favDay = new bool[weekManager.WEEK_DAY];
        //１が毎日・それ以下は特別イベント
        public EVENTPARAM[] eventParam = new EVENTPARAM[EVENTMAX];
        
    };

    /// <summary>
    /// Indexed by customer id, 0 to customerMax - 1.
    /// </summary>
    public PARAM[] paramList = new PARAM[customerMax];

    /// <summary>
    /// Filled only from eventOpen rows whose raw chrID is 9.
    /// </summary>
    public MAINEVENTPARAM[] mainEventParam = new MAINEVENTPARAM[mainEventMax];

    public enum MOVESPEED
    {
        SLOW = 0, //  ゆっくり
        NORMAL,   //  通常
        FAST,     //  速い
    };

    // Use this for initialization
    void Awake () {

        //テクスチャデータ(歩く)
        for (int i = 0; i < customerMax; ++i)
        {
            // Each character gets seven categories loaded in this fixed order. Because
            // SetUpTexture writes slots one after another, changing the order or a count shifts
            // every frame index that GetTexture returns.
            SetUpTexture(i, "_anm_walk_front", baseCustomer.walkFrontBaseMax);
            SetUpTexture(i, "_anm_walk_back", baseCustomer.walkBackBaseMax);
            SetUpTexture(i, "_anm_eat_front", baseCustomer.eatFrontBaseMax);
            SetUpTexture(i, "_anm_eat_back", baseCustomer.eatBackBaseMax);
            SetUpTexture(i, "_anm_eat_front", baseCustomer.waitFrontBaseMax);
            SetUpTexture(i, "_anm_eat_back", baseCustomer.waitBackBaseMax);
            SetUpTexture(i, "_anm_idle", 1);
        }
    }

    /// <summary>
    /// Builds each path as CHAR/cha + two-digit character number + category + two-digit frame
    /// number, all numbered from one. For example, charIndex 0, category _anm_idle, frame 0 gives
    /// CHAR/cha01_anm_idle01. A missing texture logs its path and pauses the editor, but texIndex
    /// still advances, so later frames keep their slots.
    /// </summary>
    void SetUpTexture(int charIndex, string category, int count)
    {
        string prefix = "CHAR/";
        string charName = prefix + "cha" + (charIndex + 1).ToString("D2");
        
        for (int i = 0; i < count; i++)
        {

            string path = charName + category + (i + 1).ToString("D2");
            
            textureList[ texIndex ] = Resources.Load(path) as Texture2D;
            
            //エラー処理
            if( textureList[ texIndex ] == null )
            {
                Debug.Log( "Can not found : " + path );
                Debug.Break();
            }

            texIndex++;
        }
    }
    
    // Use this for initialization
    void Start () {
        // Records each chair's starting world position, then schedules the first entry attempt.
        for (int i = 0; i < chairTransform.Length; ++i)
        {
            chairBasePos[i] = chairTransform[i].position;
        }
        CalcNextSpanTime();
    }

    // Update is called once per frame
    void Update () {
        //  バチャンによって止まっているときは何もしない
        if (bachan.isStoryStop)
        {
            return;
        }
        if (gameManager.windowOpen > 0)
        {
            return;
        }

        // The timer only runs outside the tutorial or during its CUSTOMER step, and the new mark
        // is refreshed on each such frame.
        if (scriptManager.tutorialManagerScript.GetProgress() == tutorialManager.PROGRESS.NONE ||
            scriptManager.tutorialManagerScript.GetProgress() == tutorialManager.PROGRESS.CUSTOMER)
        {
            spanTime -= Time.deltaTime;
            // The timer is refilled before EntryCustomer runs, so an entry that is refused, such
            // as a full shop, still waits a whole new span before the next try.
            if (spanTime < 0)
            {
                //  次がある人をここで作る
                CalcNextSpanTime();
                EntryCustomer();
            }

            SetIconNewMark();
        }
	}

    /// <summary>
    /// Shows zukanNewMark when any customer from id 2 up is new, when eventDataManager reports
    /// anything new, or when any of the mainEventMax main story entries is new.
    /// </summary>
    public void SetIconNewMark()
    {
        bool isExistCharaNew = false;

        for( int i = 0; i < mainEventMax; ++i)
        {
            if (scriptManager.eventDataManagerScript.isNew(eventDataManager.mainStoryID, i))
            {
                isExistCharaNew = scriptManager.eventDataManagerScript.isNew(eventDataManager.mainStoryID, i);
                break;
            }
        }
       
        if (isThereNew() || scriptManager.eventDataManagerScript.isThereNew() || isExistCharaNew)
        {
            zukanNewMark.SetActive(true);
        }
        else
        {
            zukanNewMark.SetActive(false);
        }
    }
    
    /// <summary>
    /// Later checks override earlier ones: the first customer's 2.0 seconds beats the fever range
    /// of 0.5 to 1.5, which beats the normal spanMin to spanMax range.
    /// </summary>
    public void CalcNextSpanTime()
    {
        spanTime = Random.Range(spanMin, spanMax);
        if (scriptManager.gameManagerScript.isFeverMode)
        {
            spanTime = Random.Range(0.5f, 1.5f);
        }
        if (isFirstCostomer)
        {
            spanTime = 2.0f;
        }
    }

	/// <summary>
	/// Only decides whether a customer is created, not which one. During the tutorial it creates
	/// one only in the CUSTOMER step and only while isFirstCostomer is true, and it always needs at
	/// least one empty enabled seat.
	/// </summary>
	void EntryCustomer () {

        if (Debug.isDebugBuild)
        {
            Debug.Log( "customerNow : " + customerNow );
        }
        //  チュートリアル中はNPCを作らない
        if (scriptManager.tutorialManagerScript.GetProgress() != tutorialManager.PROGRESS.NONE)
        {
            if (scriptManager.tutorialManagerScript.GetProgress() != tutorialManager.PROGRESS.CUSTOMER)
            {
                return;
            }
            else if(scriptManager.tutorialManagerScript.GetProgress() == tutorialManager.PROGRESS.CUSTOMER && isFirstCostomer == false)
            {
                return;
            }
        }

        if(hasEmptyPlace() == false)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("customerFull!");
            }
            return;
        }
        
        CreateCustomer();
        customerNow++;
    }

    /// <summary>
    /// The new object is parented under the InputManager object. An index other than -1 calls
    /// Load(index) on its baseCustomer component; the default of -1 skips that call.
    /// </summary>
    public void CreateCustomer( int index = -1)
    {
        GameObject obj = Instantiate(customerObject);
        obj.transform.parent = GameObject.Find("InputManager").transform;
        if (index != -1)
        {
            obj.GetComponent<baseCustomer>().Load(index);
        }
    }

    public int GetCustomerNow()
    {
        return customerNow;
    }
    public void SetCustomerNow(int num)
    {
        customerNow = num;
    }

    /// <summary>
    /// Builds a weighted pool of candidates and draws one id from it. Candidates for the day are
    /// characters with canEntry whose favDay includes that day. Each id from 2 up that is excluded
    /// because its last event is already open adds one extra draw from a wider second pool. Ids 2
    /// and 9 are then kept from appearing together while either one's last event is still closed.
    /// The chosen id is marked in the shop.
    /// </summary>
    public int ChoiceCustomer( weekManager.DAY createDay = weekManager.DAY.ALL)
    {
        randomEntry = GameObject.Find("randomEntry");
        RandomEntry randomEntryScript = randomEntry.GetComponent<RandomEntry>();

        GameObject randomEntry2 = GameObject.Find("randomEntry2");
        RandomEntry rEntry2 = randomEntry2.GetComponent<RandomEntry>();

        GameObject weekManageObj = GameObject.Find("weekManager");
        weekManager weekManageScript = weekManageObj.GetComponent<weekManager>();
        weekManager.DAY day = weekManager.DAY.ALL;
        // DAY.ALL, the default, means the current day is taken from weekManager.
        if (createDay == weekManager.DAY.ALL)
        {
            day = weekManageScript.nowDay;
        }
        else
        {
            day = createDay;
        }
        
        randomEntryScript.Init();
        int extend = 0;

        for (int i = 0; i < customerMax; ++i)
        {
            if (paramList[i].canEntry)
            {
                bool isInit = false;
                if (paramList[i].favDay[(int)day])
                {
                    isInit = true;
                }
                // Ids 0 and 1 skip the in-shop and last-event checks, so they stay eligible even
                // while they are in the shop.
                if (i >= 2)
                {
                    if (paramList[i].isInShop)
                    {
                        isInit = false;
                    }
                    // A character whose last event is open leaves the day's pool but adds one to
                    // extend, and each unit of extend is one extra draw from rEntry2.
                    if( isInit && scriptManager.eventDataManagerScript.isOpen(i, scriptManager.eventDataManagerScript.GetLastEvent(i)))
                    {
                        isInit = false;
                        ++extend;
                    }
                }
                if (isInit)
                {
                    randomEntryScript.Add(i, paramList[i].weight);
                }
            }
        }
        // closeFlag stays true only if every id from 2 up has its last event open. In that case
        // the second pool takes all of those ids, whether or not they are in the shop.
        bool closeFlag = true;
        for( int i = 0; i < customerMax; ++i)
        {
            if (i >= 2 && scriptManager.eventDataManagerScript.isOpen(i, scriptManager.eventDataManagerScript.GetLastEvent(i)) == false)
            {
                closeFlag = false;
            }
        }
        if (extend != 0)
        {
            rEntry2.Init();

            // The second pool ignores canEntry and favDay and normally excludes only characters
            // that are in the shop or have finished their last event.
            for (int i = 2; i < customerMax; ++i)
            {
                bool isInit = false;

                if (!paramList[i].isInShop)
                {
                    isInit = true;
                }
                
                if( isInit && scriptManager.eventDataManagerScript.isOpen(i, scriptManager.eventDataManagerScript.GetLastEvent(i)))
                {
                    isInit = false;
                }
                
                if (isInit || closeFlag)
                {
                    rEntry2.Add(i, paramList[i].weight);
                }
            }

            //同人する場合特例として
            if( !scriptManager.eventDataManagerScript.isOpen(2, scriptManager.eventDataManagerScript.GetLastEvent(2)) || 
               !scriptManager.eventDataManagerScript.isOpen(9, scriptManager.eventDataManagerScript.GetLastEvent(9)))
            {
                // If one of ids 2 or 9 is already in the main pool, the other is removed from the
                // extra pool, so the two cannot both become candidates this way.
                if (randomEntryScript.isExist(2) && rEntry2.isExist(9))
                {
                    rEntry2.Delete(9);
                }
                if (randomEntryScript.isExist(9) && rEntry2.isExist(2))
                {
                    rEntry2.Delete(2);
                }
            }
            
            
            // Makes extend draws. Each result that is not -1 and not in the shop is added to the
            // main pool with its weight.
            for( int i = 0; i < extend; ++i)
            {
                int randEntry = rEntry2.Get();
                if (randEntry != -1)
                {
                    if (!paramList[randEntry].isInShop)
                    {
                        randomEntryScript.Add(randEntry, paramList[randEntry].weight);
                    }
                }
            }
        }

        //登場させる人がタモタケと才人の場合それぞれデータ入れ替え
        if (!scriptManager.eventDataManagerScript.isOpen(2, scriptManager.eventDataManagerScript.GetLastEvent(2)) ||
            !scriptManager.eventDataManagerScript.isOpen(9, scriptManager.eventDataManagerScript.GetLastEvent(9)) )
        {
            // Applies the same pairing against characters already seated: if 2 is in the shop, 9
            // is removed from the main pool, and the reverse.
            if (paramList[2].isInShop && randomEntryScript.isExist(9) )
            {
                randomEntryScript.Delete(9);
            }
            
            if (paramList[9].isInShop && randomEntryScript.isExist(2) )
            {
                randomEntryScript.Delete(2);
            }
        }


        int randEntryCus = randomEntryScript.Get();
        //はじめてのお客様
        if (isFirstCostomer && scriptManager.tutorialManagerScript.GetProgress() == tutorialManager.PROGRESS.CUSTOMER)
        {
            randEntryCus = 0;
            isFirstCostomer = false;
        }

        // For ids from 2 up, this flag keeps the character out of later draws until Bye clears it.
        paramList[ randEntryCus ].isInShop = true;
        //出会っていない場合はここで出会ったことにする
        if (paramList[randEntryCus].isNewComer)
        {
            paramList[randEntryCus].isNew = true;
            Open(randEntryCus);
            SetIconNewMark();
        }

        return randEntryCus;
    }

    //  お店から帰ったお客さんの処理
    public void Bye( int id )
    {
        paramList[id].isInShop = false;
        customerNow--;
    }

    //  空が有るから呼ばれた時それ
    public bool hasEmptyPlace()
    {
        // Returns at the first seat that is both free (-1) and enabled.
        for( int i = 0; i < placeMax; ++i)
        {
            if (isUsedPlace[i] == -1 &&
                enablePlace[i])
            {
                return true;
            }
        }

        return false;
    }

    //  空の場所の数を返す
    public int GetEmptyPlace()
    {
        int ret = 0;
        for (int i = 0; i < placeMax; ++i)
        {
            if (isUsedPlace[i] == -1 && enablePlace[i])
            {
                ret = ret + 1;
            }
        }
        return ret;
    }

    /// <summary>
    /// Counts enabled seats, whether or not they are occupied.
    /// </summary>
    public int GetPlaceNum()
    {
        int ret = 0;
        for (int i = 0; i < placeMax; ++i)
        {
            if (enablePlace[i])
            {
                ret = ret + 1;
            }
        }
        return ret;
    }

    /// <summary>
    /// Counts occupied seats, whether or not they are enabled.
    /// </summary>
    public int GetIsUsedPlaceNum()
    {
        int ret = 0;
        for (int i = 0; i < isUsedPlace.Length; ++i)
        {
            if(isUsedPlace[i] != -1)
            {
                ret = ret + 1;
            }
        }
        return ret;
    }
    
    //  配置用の関数
    //  戻り値 : 場所
    public int CalcCustomerPosition( int id)
    {
        int index = 0;
        //  開いているのを確認する
        place.Clear();
        for(  index = 0; index < placeMax; ++index)
        {
            if (  isUsedPlace[index] == -1  && enablePlace[index] == true)
            {
                place.Add( index );
            }
        }

        //  見つからないときは問題
        if (place.Count <= 0)
        {
            Debug.Break();
            return -1;
        }

        //  添え字は配列を見ていた
        index = place[ Random.Range(0, place.Count) ];
        if (scriptManager.tutorialManagerScript.GetProgress() == tutorialManager.PROGRESS.CUSTOMER)
        {
            index = 0;
        }

        isUsedPlace[index] = id;
        return index;
    }
    public void EnablePlace(int placeIndex)
    {
        enablePlace[placeIndex] = true;
    }

    public void SetEmptyPlace(int placeIndex)
    {
        isUsedPlace[placeIndex] = -1;
    }
    /// <summary>
    /// Overwrites the seat's occupant with no check that the seat is free or enabled.
    /// </summary>
    public void ForceUsePlace(int placeIndex, int id)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("ForceUsePlace " + placeIndex);
        }
        isUsedPlace[placeIndex] = id;
    }

    //  値を初期化
    public void InitParam(int id, ref PARAM param)
    {
        // Because PARAM is a class, the caller gets the same object that paramList holds, and
        // changes made through param also change paramList.
        param = paramList[id];
    }

    //  使用されている場所の解除
    public void ClearPlace()
    {
        for (int i = 0; i < placeMax; ++i)
        {
            if(isUsedPlace[i] != -1 ) 
            {
                isUsedPlace[i] = -1;
            }
        }
    }

    //  お客の画像を返す
    //  たヶぞう[0], なんあ[1], みきっち[2], サシ子[3], げぬいち[4], こーき[5] 

    //  テクスチャを返す
    public Texture2D GetTexture( int id, int index = 0)
    {
        // _anm_wark_front (4)
        // _anm_wark_back  (4)
        // _anm_eat_front  (6)
        // _anm_eat_back   (5)
        return textureList[ id * baseCustomer.animMax + index]; 
    }

    //  顔画像を返す
    public Sprite GetFaceSprite( int id)
    {
        return customerFace[id];
    }

    //  名前を返す
    public string GetName( int id)
    {
        return paramList[id].name;
    }

    //  説明文を返す
    public string GetExplain( int id)
    {
        return paramList[ id ].explain;
    }

    //  好物料理を返す
    public int GetFavFood( int id, int index) //0 ~ FAVMAX
    {
        return paramList[id].favFood[ index ];
    }

    //  イベント
    public int GetEventFoodID(int customerID,int eventID)
    {
        return paramList[customerID].eventParam[eventID].foodID;
    }
    public int GetEventFoodLevel(int customerID, int eventID)
    {
        return paramList[customerID].eventParam[eventID].foodLevel;
    }
    public int GetEventSatisfaction(int customerID, int eventID)
    {
        return paramList[customerID].eventParam[eventID].satisfaction;
    }
    public int GetEventGBP(int customerID, int eventID)
    {
        return paramList[ customerID ].eventParam[ eventID ].addGBP;
    }
    //  好物かどうか判定する
    public bool isFavFood(int customerID, int foodID)
    {
        for (int i = 0; i < customerManager.FAVMAX; ++i)
        {
            if (paramList[customerID].favFood[i] == foodID && foodID != -1)
            {
                return true;
            }
        }
        return false;
    }

    public int GetSatisfaction(int customerID)
    {
        return paramList[customerID].satisfaction;
    }

    //  満足度を加算する
    //  満足度が溜まることにより、イベントが開催される
    public void AddSatisfaction(int customerID, int foodID)
    {
        if (customerID == 0 || customerID == 1)
        {
            return;
        }
        float plus = 2.0f;

        if (isFavFood(customerID, foodID))
        {
            plus = 4.0f;
        }
        paramList[customerID].satisfaction += (int)plus;

        paramList[customerID].satisfaction = Mathf.Min(paramList[customerID].satisfaction, SATISMAX);

        //  イベントが解放されていない場合
        for (int i = 0; i < customerManager.EVENTMAX; ++i)
        {
            if(scriptManager.eventDataManagerScript.isOpen(customerID, i) == false && scriptManager.eventDataManagerScript.isEventExist(customerID, i) == true)
            {
                if( paramList[ customerID ].eventParam[ i ].satisfaction <= paramList[customerID].satisfaction )
                {
                    //作るべきメインイベントの満足度よりは低い
                    if (paramList[customerID].eventParam[i].foodID != -1 && paramList[customerID].eventParam[i].foodID != foodID)
                    {
                        // Holding satisfaction at the threshold keeps it from passing an event
                        // whose required food has not been served.
                        paramList[customerID].satisfaction = paramList[customerID].eventParam[i].satisfaction;
                    }
                    if (paramList[customerID].eventParam[i].foodID == -1 || paramList[customerID].eventParam[i].foodID == foodID)
                    {
                        // At most one event opens per call because of the break below.
                        scriptManager.eventDataManagerScript.OnEvent(customerID, i);
                        GameObject.Find("infomationManager").GetComponent<infomationManager>().EntryEventInfo( customerID, i);
                        //どんなにティクが上がっても最大値は１
                        break;
                    }
                }
            }
        }
    }

    //指定された人物で、何株が必要かを・・
    public int GetNeedFood(int customerID)
    {
        for (int i = 0; i < customerManager.EVENTMAX; ++i)
        {
            if (scriptManager.eventDataManagerScript.isOpen(customerID, i) == false && scriptManager.eventDataManagerScript.isEventExist(customerID, i) == true)
            {
                if(paramList[ customerID ].eventParam[ i ].foodID != -1 )
                {
                    bool isOkOpen = true;
                    if(i != 0)
                    {
                        isOkOpen = scriptManager.eventDataManagerScript.isOpen(customerID, i-1);
                    }
                    if( isOkOpen)
                    {
                        return paramList[customerID].eventParam[i].foodID;
                    }
                }
            }
        }
        return -1;
    }

	public void AddEntry( int customerIndex)
	{
		paramList[ customerIndex ].canEntry = true;
	}
    public bool isClear( int customerIndex)
    {
        return paramList[ customerIndex ].isClear; 
    }
    public void SetClear( int customerIndex)
    {
        paramList[ customerIndex ].isClear = true; 
    }

	/// <summary>
	/// Makes every character able to enter and opens each one; isNew is left unchanged.
	/// </summary>
	public void AddAllCustomer(){
		for (int customerIndex = 0; customerIndex < customerMax; ++customerIndex)
		{
			AddEntry( customerIndex );
			Open ( customerIndex );
		}
	}
    public bool isNew( int customerIndex)
    {
        return paramList[ customerIndex ].isNew; 
    }

    public void deleteNew(int customerIndex)
    {
        paramList[ customerIndex ].isNew = false;
        SetIconNewMark();
    }

    public bool isThereNew()
    {
        // The scan starts at 2, so ids 0 and 1 never light the new mark through this check.
        for( int i = 2; i < customerMax; ++i)
        {
            if (paramList[i].isNew)
            {
                return true;
            }
        }
        return false;
    }

    public bool isNewComer(int customerIndex)
    {
        if (paramList[ customerIndex ].isNewComer)
        {
            return true;
        }
        return false;
    }
    public void deleteNewComer(int customerIndex)
    {
        paramList[ customerIndex ].isNewComer = false;
    }


    public bool isOpen(int customerIndex)
    {
        return paramList[ customerIndex ].isOpen; 
    }
    public void Open(int customerIndex)
    {
        paramList[ customerIndex ].isOpen = true;
    }
    

    //  机のポジション
    public Transform GetChairTransform(int index)
    {
        return chairTransform[index];
    }

    public Vector3 GetChairBasePos(int index)
    {
        return chairBasePos[index];
    }

    /// <summary>
    /// Spawns up to num background customers, limited by the empty seats counted once at the start.
    /// For example, num 5 with 3 empty seats spawns 3. Each spawn raises customerNow, and the
    /// prefab must carry a customer component.
    /// </summary>
    public void CreateBackGroundCustomer(int num)
    {
        int emptyPlace = GetEmptyPlace();
        GameObject weekManageObj = GameObject.Find("weekManager");
        weekManager weekManageScript = weekManageObj.GetComponent<weekManager>();
        int dayIndex = weekManageScript.GetDayNowIndex();

        for (int i = 0; i < num; ++i)
        {
            if (emptyPlace > 0)
            {
                GameObject obj = Instantiate(customerObject);
                obj.transform.parent = GameObject.Find("InputManager").transform;
                obj.GetComponent<customer>().BackGroundStart((weekManager.DAY)dayIndex);
                obj.GetComponent<customer>().OnIsBackGroundCustomer();
                customerNow++;
                emptyPlace--;
            }
            else
            {
                break;
            }
        }
    }
    
    /// <summary>
    /// Bools are stored as their ToString text and read back in Load with bool.Parse. The key
    /// satisfaction0 written here is what Load uses to detect a save.
    /// </summary>
    public void Save()
    {
        for (int customerIndex = 0; customerIndex < paramList.Length; ++customerIndex)
        {
            PlayerPrefs.SetInt("satisfaction" + customerIndex, paramList[customerIndex].satisfaction);

            PlayerPrefs.SetString("paramListIsNew" + customerIndex, paramList[customerIndex].isNew.ToString());
            PlayerPrefs.SetString("paramListIsNewComer" + customerIndex, paramList[customerIndex].isNewComer.ToString());
            PlayerPrefs.SetString("paramListIsClear" + customerIndex, paramList[customerIndex].isClear.ToString());
            PlayerPrefs.SetString("paramListIsOpen" + customerIndex, paramList[customerIndex].isOpen.ToString());
            PlayerPrefs.SetString("paramListCanEntry" + customerIndex, paramList[customerIndex].canEntry.ToString());
            PlayerPrefs.SetString("paramListIsInShop" + customerIndex, paramList[customerIndex].isInShop.ToString());
        }
        for (int i = 0; i < isUsedPlace.Length; ++i)
        {
            PlayerPrefs.SetInt("isUsedPlace" + i, isUsedPlace[i]);
        }
        for (int i = 0; i < enablePlace.Length; ++i)
        {
            PlayerPrefs.SetString("enablePlace" + i, enablePlace[i].ToString());
        }
        PlayerPrefs.SetInt("customerNow", customerNow);
        PlayerPrefs.SetString("isFirstCostomer", isFirstCostomer.ToString());
        
    }

    /// <summary>
    /// Static data is applied first so it can serve as the default for saved flags. Saved state is
    /// read only when the key satisfaction0 exists; without it every seat stays free and only the
    /// data-driven values remain.
    /// </summary>
    public void Load()
    {
        //  必要データの割り当て
        //    名前
        //    説明
        //    得意料理
        //    イベント時の料理
        //    セリフ

        string[] daytable = { "月", "火", "水", "木", "金", "土", "日" };
        //データをロードする
        Entity_customer details = Resources.Load("Data/customer") as Entity_customer;

        // Bounded by the data's row count, so the data must not have more rows than paramList.
        for (int paramNum = 0; paramNum < details.param.Count; ++paramNum)
        {
            paramList[paramNum].name = details.param[paramNum].name;
            paramList[paramNum].explain = details.param[paramNum].explain;

            //4,8,12 00 0 0 が固定
            for (int favNum = 0; favNum < FAVMAX; ++favNum)
            {
                paramList[paramNum].favFood[favNum] = details.param[paramNum].favFood[favNum];
            }

            //週一の扱いは今回なし !isChild
            for (int weekTableNum = 0; weekTableNum < daytable.Length; ++weekTableNum)
            {
                if (details.param[paramNum].week.Contains(daytable[weekTableNum]))
                {
                    paramList[paramNum].favDay[weekTableNum] = true;
                }
                else
                {
                    paramList[paramNum].favDay[weekTableNum] = false;
                }
            }
            //子供かどうか
            paramList[paramNum].isChild = details.param[paramNum].isChild;

            //ウェイト
            paramList[paramNum].weight = details.param[paramNum].weight;

            //登場可能人数
            paramList[paramNum].entryCustomer = details.param[paramNum].entryCustomer;

            //セリフの数
            paramList[paramNum].talkNumer = details.param[paramNum].talkNumber;

            //NewかNewComerとClearと Open
            paramList[paramNum].isNew = false;
            // Data rows reset the first-meeting state: nobody new, everyone still to be met,
            // nothing cleared, and everyone able to enter.
            paramList[paramNum].isNewComer = true;
            paramList[paramNum].isClear = false;
            paramList[paramNum].canEntry = true;
        }

        Entity_eventOpen eventDetails = Resources.Load("Data/eventOpen") as Entity_eventOpen;
        for (int paramNum = 0; paramNum < eventDetails.param.Count; ++paramNum)
        {
            // eventID is stored one-based and converted to zero-based, and chrID is shifted up by
            // one. For example, a row with chrID 1 and eventID 3 fills paramList[2].eventParam[2].
            int eventID = eventDetails.param[paramNum].eventID - 1;
            int chrID = eventDetails.param[paramNum].chrID + 1;

            // A raw chrID of 9 sends the row to mainEventParam, where only needGBP is kept.
            if (eventDetails.param[paramNum].chrID != 9)
            {
                paramList[chrID].eventParam[eventID].satisfaction = eventDetails.param[paramNum].satisfaction;
                paramList[chrID].eventParam[eventID].foodID = eventDetails.param[paramNum].foodID;
                paramList[chrID].eventParam[eventID].foodLevel = eventDetails.param[paramNum].foodLevel;
                paramList[chrID].eventParam[eventID].addGBP = eventDetails.param[paramNum].addGBPoint;
            }
            else
            {
                mainEventParam[eventID].needGBP = eventDetails.param[paramNum].needGBPoint;
            }
        }
        
        // Every seat is freed before any saved seats are restored.
        for (int i = 0; i < placeMax; ++i)
        {
            isUsedPlace[i] = -1;
        }
        if (PlayerPrefs.HasKey("satisfaction0"))
        {
            customerNow = PlayerPrefs.GetInt("customerNow");
            for (int customerIndex = 0; customerIndex < paramList.Length; ++customerIndex)
            {
                paramList[customerIndex].satisfaction = PlayerPrefs.GetInt("satisfaction" + customerIndex);

                // The fallback values are the ones just set from the data, so a missing key keeps
                // the data's value.
                paramList[customerIndex].isNew = bool.Parse(PlayerPrefs.GetString("paramListIsNew" + customerIndex, paramList[customerIndex].isNew.ToString()));
                paramList[customerIndex].isNewComer = bool.Parse(PlayerPrefs.GetString("paramListIsNewComer" + customerIndex, paramList[customerIndex].isNewComer.ToString()));
                paramList[customerIndex].isClear = bool.Parse(PlayerPrefs.GetString("paramListIsClear" + customerIndex, paramList[customerIndex].isClear.ToString()));
                paramList[customerIndex].isOpen = bool.Parse(PlayerPrefs.GetString("paramListIsOpen" + customerIndex, paramList[customerIndex].isOpen.ToString()));
                paramList[customerIndex].isInShop = bool.Parse(PlayerPrefs.GetString("paramListIsInShop" + customerIndex, paramList[customerIndex].isInShop.ToString()));
            }
            for (int i = 0; i < isUsedPlace.Length; ++i)
            {
                isUsedPlace[i] = PlayerPrefs.GetInt("isUsedPlace" + i);
            }
            for (int i = 0; i < enablePlace.Length; ++i)
            {
                enablePlace[i] = bool.Parse(PlayerPrefs.GetString("enablePlace" + i));
            }
            isFirstCostomer = bool.Parse(PlayerPrefs.GetString("isFirstCostomer"));
        }
    }
}
