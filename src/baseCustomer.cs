/*
 * Runs one restaurant customer as a state machine. It picks an identity and seat, walks in along
 * DOTween legs chained by OnComplete callbacks, then waits, orders up to three dishes, eats them
 * down on timers, pays, may show a story bubble, and finally steps its way out frame by frame
 * before destroying itself. Update runs every frame: it advances the sprite-sheet animation and
 * dispatches on state. The foodID, OrderedFoodID, eatTime and eatObject arrays share slot numbers,
 * and eatNum is the next slot to be filled. Save and Load write and read the same fields under
 * PlayerPrefs keys ending in an index. Load sets isRevival, so Start skips customer selection and
 * snaps the customer straight to its seat.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// The material field is assigned only in Start or BackGroundStart, and Animate writes a texture
/// through it every frame, so one of those must have run before the first Update. Collaborators are
/// reached through scriptManager statics and through GameObject.Find by object name.
/// </summary>
public class baseCustomer : MonoBehaviour
{
    //行動状態
    public enum STATE
    {
        /// <summary>
        /// Save stores the state by name and Load turns it back with Enum.Parse, so renaming a
        /// member makes older saves fail to load. Update's switch has no case for STANDWAIT or
        /// REQUEST, so in those states the customer only animates.
        /// </summary>
        WALK = 0,   //歩行中
        STANDWAIT,  //入口おみくじエリア
        SITWAIT,    //席に着いて待機中
        REQUEST,    //注文中
        EAT,    //食事
        PAY,    //会計
        STORY,  //ストーリー
        OUT,    //退場中
    }

    //お客さんの向き
    public enum DIRECTION
    {
        /// <summary>
        /// In Animate, RIGHT uses the front walking frames and LEFT the back ones. ChangeDirection
        /// gives RIGHT and LEFT a negative x scale to mirror the sprite.
        /// </summary>
        FRONT = 0,  //前
        BACK,       //後ろ
        RIGHT,      //右
        LEFT,       //左
    }
    //お客さんの入り口
    public enum ENTRYSIDE
    {
        /// <summary>
        /// StartWalk, Start and BackGroundStart always use SIDEB on the way in. SetOut switches to
        /// SIDEA, so the exit legs aim at the customerEntryA marker instead.
        /// </summary>
        SIDEA = 0, //入り口A
        SIDEB,     //入り口B
    }

    /// <summary>
    /// These are prefabs, instantiated and mostly parented to this customer. Save and Bye later
    /// find some of those instances by their "(Clone)" child names, so the prefab names matter to
    /// that code.
    /// </summary>
    public GameObject
        zukanDetail,//図鑑ディテールパネル
        foodRequest,//注文リクエストのUI
        payRequest, //会計リクエストのUI
        coin,       //お金獲得アニメーションのコイン
        eatTimerObj,//食事時間バー(自分専用)
        StoryRequest;//ストーリー解放チェック

    /// <summary>
    /// Slots are filled by AddFood at eatNum and by LoadAddFood at an explicit index. In Update, a
    /// non-null slot is what counts as "still eating". The length comes from MAXEATNUM, which C#
    /// lets an initializer use before its declaration.
    /// </summary>
    [SerializeField]
    public GameObject[] eatObject = new GameObject[MAXEATNUM];    //食事中のオブジェクト格納場所

    private const int MAXEATNUM = 3;                            //3品まで頼める
    /// <summary>
    /// Valid seats are 0 to 11. In the walking code, even seats 0 to 6 and odd seats 1 to 7 take
    /// two different aisles, and 8 to 11 take the customerWayC detour. The seat marker is named
    /// "goal" + (placeIndex + 1). Load treats -1 as invalid and sends the customer out.
    /// </summary>
    public int placeIndex;                                      //待機場所のID
    /// <summary>
    /// param.ID selects textures, favourite food, satisfaction and the story event. In Bye, IDs 0
    /// and 1 skip the story step.
    /// </summary>
    public customerManager.PARAM param = new customerManager.PARAM();//お客さんのパラメーター(customerManager内に定義あり)
    /// <summary>
    /// CalcRequestTime draws the order delay from [3, 4] times buildManager.orderSpeed. QuickOrder
    /// writes this base value directly instead.
    /// </summary>
    private const float requestTimeBase = 4f;                   //リクエストを頼むタイミング

    /// <summary>
    /// True while an order bubble is pending. DoRequest only counts down while it is false, and Eat
    /// clears it.
    /// </summary>
    public bool isRequest;//お客さんがリクエストを頼んでいるかどうか


    DIRECTION direction;    //方向
    /// <summary>
    /// Stays STANDWAIT until StartWalk sets WALK or OnGoal sets SITWAIT.
    /// </summary>
    public STATE state = STATE.STANDWAIT;   //状態
    ENTRYSIDE entrySide = ENTRYSIDE.SIDEB;  //入り口の情報(入った側
    /// <summary>
    /// Renderer.material hands this object its own material instance, so swapping mainTexture does
    /// not change other customers sharing the same material.
    /// </summary>
    Material material;  //キャラクターのマテリアル情報(表示テクスチャ変更等で利用)

    public int animIndex;           //アニメーションのインデックス
    public float animTime;          //アニメーションタイム管理
    /// <summary>
    /// Animate advances animIndex once animTime reaches this value, so frames change about every
    /// 0.3 s at any frame rate.
    /// </summary>
    float animChangeTime = 0.3f; //アニメーションを変える間隔

    private const float needEatTime = 10.0f; //食事にかかる時間

    /// <summary>
    /// These constants offset into the per-customer texture list that GetTexture indexes. A frame's
    /// index is a table value plus the matching IndexTop. For example, back-walk table value 2
    /// becomes texture 2 + 4 = 6.
    /// </summary>
    public const int animMax = 24;                  //アニメーテク数
    public const int walkFrontBaseMax = 4;          //前向き歩き
    public const int walkBackBaseMax = 4;           //後ろ向き歩き
    public const int eatFrontBaseMax = 6;           //前向き食事
    public const int eatBackBaseMax = 5;            //後ろ向き食事
    public const int waitFrontBaseMax = 2;          //前向き待機
    public const int waitBackBaseMax = 2;           //後ろ向き待機

    public const int walkFrontIndexTop = 0;         //歩き前向きのスタート位置
    public const int walkBackIndexTop = 4;          //歩き後ろ向きのスタート位置
    public const int eatFrontIndexTop = 8;          //食事前向きのスタート位置
    public const int eatBackIndexTop = 14;          //食事後ろ向きのスタート位置
    public const int waitFrontIndexTop = 16;        //待機前向きのスタート位置
    public const int waitBackIndexTop = 18;         //待機後ろ向きのスタート位置
    /// <summary>
    /// Frame 23 is shown while seated and waiting. It is also shown at front-facing seats when no
    /// ordered dish needs an eating animation.
    /// </summary>
    public const int sitWaitIndexTop = 23;          //注文済み全員お皿パタパタ

    /// <summary>
    /// Each table's length is the matching *AnimMax constant. Animate and SetSitAnimation wrap
    /// animIndex at those same constants, so animIndex always stays inside its table.
    /// </summary>
    public int[] walkFrontIndex = new int[walkFrontAnimMax];    //歩き前向きのインデックス格納場所
    public int[] walkBackIndex = new int[walkBackAnimMax];      //歩き後ろ向きのインデックス格納場所
    public int[] eatFrontIndex = new int[eatFrontAnimMax];      //食事前向きのインデックス格納場所
    /// <summary>
    /// Used instead of eatFrontIndex by SetSitAnimation at front-facing seats for IDs other than 0,
    /// 2, 4, 6, 7 and 8.
    /// </summary>
    public int[] eatFrontIndex2 = new int[eatFrontAnimMax];     //食事前向きキャラ2用のインデックス格納場所
    public int[] eatBackIndex = new int[eatBackAnimMax];        //食事後ろ向きのインデックス格納場所
    public int[] waitFrontIndex = new int[waitFrontAnimMax];    //待機前向きのアニメーションのインデックス格納場所
    public int[] waitBackIndex = new int[waitBackAnimMax];      //待機後ろ向きのアニメーションのインデックス格納場所

    public const int walkFrontAnimMax = 4;          //歩き前向きのアニメーションの種類数
    public const int walkBackAnimMax = 4;           //歩き後ろ向きのアニメーションの種類数
    public const int eatFrontAnimMax = 16;          //食事前向きのアニメーションの種類数
    public const int eatBackAnimMax = 16;           //食事後ろ向きのアニメーションの種類数
    public const int waitFrontAnimMax = 2;          //待機前向きのアニメーションの種類数
    public const int waitBackAnimMax = 2;           //待機後ろ向きのアニメーションの種類数

    /// <summary>
    /// The next free slot for AddFood, raised by one per delivered dish. Load treats a value of 3
    /// as "all dishes received".
    /// </summary>
    public int eatNum; //食べた品数

    /// <summary>
    /// -1 marks an empty slot. A slot is filled when an order is placed and reset to -1 when that
    /// dish is eaten up. PayCheck counts the slots still not -1.
    /// </summary>
    private int[] foodID = { -1, -1, -1 };          //注文した料理のID
    /// <summary>
    /// Each new order fills the first -1 entry. The whole array goes to GetCanOrderFood so that it
    /// can pick a dish.
    /// </summary>
    private int[] OrderedFoodID = { -1, -1, -1 };   //実際に料理が来た場合のID

    /// <summary>
    /// Bye turns this into payMoney / 25 coins with integer division. For example, 130 gives 5
    /// coins and anything under 25 gives none.
    /// </summary>
    private int payMoney;           //会計で受け取る金額
    private int totalFood;          //注文した料理数
    /// <summary>
    /// DoRequest stops ordering once totalFood reaches this, so a customer places at most three
    /// orders through that path.
    /// </summary>
    private int totalFoodMax = 3;   //料理の注文可能数

    /// <summary>
    /// Awake overwrites this through CalcRequestTime before any countdown uses it.
    /// </summary>
    float requestTime = 0.5f;

    /// <summary>
    /// Set by the exit-leg setup methods: the goal minus the position, normalized, with z zeroed so
    /// the walk stays on its depth layer.
    /// </summary>
    private Vector3 moveDirec = Vector3.zero;           //移動時の方向
    float moveSpeed = 70f;                              //移動速度
    /// <summary>
    /// Feeds the sway angle while walking in and out.
    /// </summary>
    float rotationCount;                                //回転カウント
    private float speedChangeCount;                     //移動速度変更
    /// <summary>
    /// Step counter for OutWalk. Even steps set up a leg and odd steps walk it, and WalkMove
    /// advances the counter on arrival.
    /// </summary>
    int outState;                                       //退場時の状態
    Vector3 goalPosition = Vector3.zero;                //目標位置
    Vector3 baseVibrationPos = Vector3.zero;            //振動移動時ベースになる位置
    float vibrationCount;                               //振動時間管理
    float vibrationMoveCount;                           //振動時の移動カウント
    /// <summary>
    /// Set by OutWalk once the customer is within 10 units of the final exit goal.
    /// </summary>
    bool isClose;                                       //店の外に出た状態か



    /// <summary>
    /// Entry legs last 2.5 × 0.5 = 1.25 s, or 1.25 × 0.5 = 0.625 s for the short legs, before
    /// dividing by the fever speed.
    /// </summary>
    private float baseWalkDuration = 0.5f;              //歩く時の移動時間ベース

    /// <summary>
    /// Per-slot countdown in seconds. Each slot is refilled with 10 × buildManager.eatSpeed when an
    /// order is placed and drained in Update while the slot holds a dish.
    /// </summary>
    float[] eatTime = { needEatTime, needEatTime, needEatTime };    //食事時間
    /// <summary>
    /// A single bar serves all dishes. AddFinishTime adds each dish's time to it, and PayCheck
    /// destroys it once nothing is left to eat.
    /// </summary>
    GameObject timer;                                               //エサ食べるまでの時間バー
    /// <summary>
    /// Set only by Load. It makes Start and BackGroundStart keep the loaded ID and seat and skip
    /// the entrance walk.
    /// </summary>
    bool isRevival = false;                                         //リバイバルが発生した状態か

    /// <summary>
    /// The hungry effect fires at random intervals between 7 and 20 s while the customer waits
    /// seated and nothing is being cooked.
    /// </summary>
    private float noFoodTimeMax = 20.0f;        //Max反応するまでの時間
    private float noFoodTimeMin = 7;            //Min反応するまでの時間
    private float noFoodTime = 0.0f;            //時間計測用
    /// <summary>
    /// When set, AddFood and LoadAddFood start the eating bar even if the state is not yet EAT,
    /// then clear the flag.
    /// </summary>
    public bool isSitEat;
    private bool isBackGroundCustomer = false;
    /// <summary>
    /// Fever speed is 2.4 × gameManager.feverSpeedRate. Walk durations are divided by it.
    /// </summary>
    private const float feverModeSpeed = 2.4f;

    /// <summary>
    /// The first order delay is drawn here, so even a customer who never goes through Start has a
    /// valid countdown.
    /// </summary>
    public void Awake()
    {
        CalcRequestTime();
    }
    /// <summary>
    /// Setup used instead of Start for background customers. The customer is chosen with a day
    /// filter and placed at its seat right away, with no walk. Once OnIsBackGroundCustomer has set
    /// the flag, Start returns immediately, so this is the only setup such a customer gets.
    /// </summary>
    public void BackGroundStart(weekManager.DAY createDay)
    {
        noFoodTime = Random.Range(noFoodTimeMin, noFoodTimeMax);
        if (!isRevival)
        {
            param.ID = scriptManager.customerManagerScript.ChoiceCustomer(createDay);
            placeIndex = scriptManager.customerManagerScript.CalcCustomerPosition(param.ID);
            // entrySide is set to SIDEB right before the switch, so the spawn point is
            // customerEntryB.
            entrySide = ENTRYSIDE.SIDEB;
            switch (entrySide)
            {
                case ENTRYSIDE.SIDEA:
                    transform.position = GameObject.Find("customerEntryA").transform.position;
                    break;
                case ENTRYSIDE.SIDEB:
                    transform.position = GameObject.Find("customerEntryB").transform.position;
                    break;
            }
        }
        // Runs for both new and revived customers, after param.ID is known, whether from
        // ChoiceCustomer or from Load.
        scriptManager.customerManagerScript.InitParam(param.ID, ref param);
        // Must come before the first Animate, which writes mainTexture every frame.
        material = gameObject.GetComponent<Renderer>().material;
        material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, 0);
        // The information panel is told about a first-time customer once, and then the flag is
        // cleared so later visits skip it.
        if (scriptManager.customerManagerScript.isNewComer(param.ID))
        {
            GameObject.Find("infomationManager").SendMessage("EntryNewCutomerInfo", param.ID);
            scriptManager.customerManagerScript.deleteNewComer(param.ID);
        }
        // OnGoal snaps the customer onto its "goal" marker and, unless a loaded state says
        // otherwise, sets SITWAIT.
        OnGoal();
    }
    public void Start()
    {
        // Background customers were already set up by BackGroundStart.
        if (isBackGroundCustomer) return;
        noFoodTime = Random.Range(noFoodTimeMin, noFoodTimeMax);
        if (!isRevival)
        {
            param.ID = scriptManager.customerManagerScript.ChoiceCustomer(weekManager.DAY.ALL);
            placeIndex = scriptManager.customerManagerScript.CalcCustomerPosition(param.ID);
            entrySide = ENTRYSIDE.SIDEB;
            switch (entrySide)
            {
                case ENTRYSIDE.SIDEA:
                    transform.position = GameObject.Find("customerEntryA").transform.position;
                    break;
                case ENTRYSIDE.SIDEB:
                    transform.position = GameObject.Find("customerEntryB").transform.position;
                    break;
            }
        }
        scriptManager.customerManagerScript.InitParam(param.ID, ref param);
        material = gameObject.GetComponent<Renderer>().material;
        material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, 0);
        if (scriptManager.customerManagerScript.isNewComer(param.ID))
        {
            GameObject.Find("infomationManager").SendMessage("EntryNewCutomerInfo", param.ID);
            scriptManager.customerManagerScript.deleteNewComer(param.ID);
        }
        // isBackGroundCustomer is always false here because of the early return, so only a revived
        // customer skips the entrance walk.
        if (isRevival || isBackGroundCustomer)
        {
            OnGoal();
        }
        else
        {
            // In fever mode with feverSpeedRate 1, the divisor is 2.4, so the start delay drops
            // from 0.75 s to about 0.31 s.
            float gameSpeed = 1.0f;
            if (scriptManager.gameManagerScript.isFeverMode)
            {
                gameSpeed = feverModeSpeed * gameManager.feverSpeedRate;
            }

            //列を作っているのかなのでちょっとタイミング遅くしたいので*1.5f
            Invoke("StartWalk", 1.5f * baseWalkDuration / gameSpeed);
        }
    }
    public void Update()
    {
        // An open window freezes everything, including animation, eating and the hungry timer.
        if (gameManager.windowOpen > 0)
        {
            return;
        }
        //お客さんのひと事暇処理
        if (!scriptManager.foodStockManagerScript.isCokking()
            && state == STATE.SITWAIT)
        {
            // Counts down only while seated with nothing being cooked. On expiry it rearms with a
            // new random interval and shows the hungry effect at fixed offsets.
            noFoodTime -= Time.deltaTime;
            if (noFoodTime < 0)
            {
                noFoodTime = Random.Range(noFoodTimeMin, noFoodTimeMax);
                scriptManager.effectManagerScript.EntryHungryEffect(
                    gameObject, -20, 50, -330

                    );
            }
        }
        //タップ食事速度追加
        float clickPlusCount = 0.0f;
        // A tap only speeds up eating when the single collider returned at the tap point belongs
        // to this customer, and the customer is eating.
        if (Input.GetMouseButtonDown(0))
        {
            //タップした当たり判定を取る
            Vector3 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // OverlapPoint returns one collider, so another collider at the same point can hide
            // this one from the tap.
            Collider2D hitCollider2D = Physics2D.OverlapPoint(tapPoint);
            if (hitCollider2D)
            {
                //タップしたオブジェクトがお客さんだったら
                var tapObj = hitCollider2D.transform.gameObject;
                if (tapObj == this.gameObject
                    && state == STATE.EAT)
                {
                    // Returning here skips Animate and the state switch for the rest of this
                    // frame.
                    if (bachan.isStoryStop) return;
                    if (gameManager.windowOpen > 0) return;
                    scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUSY_TAP);

                    scriptManager.effectManagerScript.EntryCharTapEffect(
                            this.gameObject, 20f, -100
                        );

                    // Adds one extra second of eating to every occupied slot on the frame of the
                    // tap.
                    clickPlusCount = 1.0f;

                }
            }
        }
        // Runs before the state switch, so a texture change from a state change made below only
        // shows up on the next frame.
        Animate();
        //状態によって処理する内容を変える
        switch (state)
        {
            case STATE.WALK:
                //歩行中は揺れる
                transform.rotation = Quaternion.Euler(0, 0, Mathf.Sin(rotationCount * needEatTime) * 1.5f);
                rotationCount += Time.deltaTime;
                break;
            // Orders are placed from here. Rotation is reset because the walking sway may have
            // left the sprite tilted.
            case STATE.SITWAIT:
                DoRequest();
                transform.rotation = Quaternion.identity;
                WaitVibration();
                break;
            case STATE.EAT:
                // While the story stop is on, eating and ordering pause, and the early return also
                // skips the rest of Update.
                if (bachan.isStoryStop) return;
                //食べている時も注文できる
                DoRequest();
                const float baseEatSpeed = 1.0f;
                float eatSpeed = baseEatSpeed;
                // In fever mode the drain rate becomes 10 × feverSpeedRate, so a 10 s dish
                // finishes in 1 s when the rate is 1.
                if (scriptManager.gameManagerScript.isFeverMode)
                {
                    eatSpeed = baseEatSpeed * needEatTime * gameManager.feverSpeedRate;
                }
                float plusEatTime = 0;
                // Each occupied slot drains by the same amount and also adds that amount to the
                // shared bar. With two dishes, the bar therefore moves twice per frame. Example at
                // 60 fps without fever but with one tap: each slot loses 0.0167 + 1 = 1.0167 s.
                for (int i = 0; i < MAXEATNUM; i++)
                {
                    if (eatObject[i] != null)
                    {
                        //食事時間減らす
                        plusEatTime = Time.deltaTime * eatSpeed + clickPlusCount;
                        // All slots drain at once, so several dishes are eaten in parallel, not
                        // one after another.
                        eatTime[i] -= plusEatTime;
                        //食事タイマーのプラス
                        if (timer)
                        {
                            // The bar tracks total progress against the total time that
                            // AddFinishTime has added up.
                            timer.GetComponent<eatTimer>().AddEatTime(plusEatTime);
                        }

                        //食べ終わった
                        if (eatTime[i] < 0
                            && foodID[i] != -1)
                        {
                            // The foodID check makes each dish pay and add satisfaction only once,
                            // even though the slot is cleared in the same step. Clearing the
                            // eatObject slot stops further draining.
                            payMoney += scriptManager.foodManagerScript.GetRevenue(foodID[i]);
                            scriptManager.customerManagerScript.AddSatisfaction(param.ID, foodID[i]);
                            foodID[i] = -1;
                            Destroy(eatObject[i]);
                            eatObject[i] = null;

                            //もう料理がなかったら待機状態に戻す
                            bool hasEatObject = false;
                            // Scans all slots, not only the one just emptied, because other dishes
                            // may still be on the table.
                            for (int j = 0; j < eatObject.Length; j++)
                            {
                                if (eatObject[j] != null)
                                {
                                    hasEatObject = true;
                                }
                            }
                            // With no dish left on the table the customer goes back to SITWAIT,
                            // which keeps ordering. PayCheck may override this right away with
                            // PAY.
                            if (!hasEatObject)
                            {
                                state = STATE.SITWAIT;
                            }
                            // Runs after every finished dish. Pay starts only once no slot has an
                            // order outstanding.
                            PayCheck();
                        }
                    }
                }
                break;
            case STATE.PAY:
                WaitVibration();
                break;
            case STATE.STORY:
                //見たことなかったら退場
                if (!scriptManager.eventDataManagerScript.isNew(param.ID))
                {
                    SetOut();
                }
                break;
            case STATE.OUT:
                if (bachan.isStoryStop) return;
                OutWalk();
                transform.rotation = Quaternion.Euler(0, 0, Mathf.Sin(rotationCount * needEatTime) * 1.5f);
                rotationCount += Time.deltaTime;
                break;
        }
    }
    //会計
    void PayCheck()
    {   //食べ中の料理が残っていない場合
        // Counts orders, not dishes on the table, so an order that has not been served yet keeps
        // the customer seated instead of paying. For example, foodID {-1, 4, -1} gives 1, and the
        // state stays as set above.
        int eatingCount = 0;
        for (int i = 0; i < MAXEATNUM; i++)
        {
            if (foodID[i] != -1)
            {
                eatingCount++;
            }
        }
        // Entering PAY stops ordering, because DoRequest returns early in PAY, and the eating bar
        // is removed.
        if (eatingCount == 0)
        {
            state = STATE.PAY;
            CreatePayRequest();
            Destroy(timer);
            timer = null;
        }
    }

    //会計リクエストのUI作成
    void CreatePayRequest()
    {
        // The bubble sits 20 units left of the customer, 90 units up and one z unit below it.
        // Parenting it to the customer makes it follow the customer and be destroyed along with
        // it. Bye later finds it by its clone name.
        Vector3 position = transform.position;
        position.x -= 20f;
        position.y += 90;
        position.z = transform.position.z - 1.0f;

        GameObject payUI = Instantiate(payRequest, position, Quaternion.identity);
        payUI.transform.parent = transform;
    }

    /// <summary>
    /// Places an order immediately instead of waiting for the DoRequest countdown. It does nothing
    /// if slot 0 already holds an order.
    /// </summary>
    public void QuickOrder()
    {
        if (foodID[0] != -1) return;
        // Set before the lookup, so if nothing can be ordered, the countdown stays paused until
        // Eat clears the flag.
        isRequest = true;
        // Restarts the delay at exactly 4 s, with no orderSpeed scaling or random draw.
        requestTime = requestTimeBase;
        int orderFood = scriptManager.foodStockManagerScript.GetCanOrderFood(param, OrderedFoodID);
        // -1 means no dish can be ordered right now.
        if (orderFood != -1)
        {
            GameObject.Find("SoundManager").SendMessage(
                "PlaySE", SoundManager.SE.ORDER
                );

            // Fills the first empty slot. If all three are already used, the order is still placed
            // but not recorded here.
            for (int j = 0; j < MAXEATNUM; j++)
            {
                if (OrderedFoodID[j] == -1)
                {
                    OrderedFoodID[j] = orderFood;
                    break;
                }
            }

            //ストック予約入れる
            scriptManager.foodStockManagerScript.ReserveStock(orderFood);

            // The slot is eatNum, the number of dishes delivered so far, and not the slot chosen
            // in OrderedFoodID. For example, with eatSpeed 0.8 this dish needs 8 s.
            eatTime[eatNum] = needEatTime * buildManager.eatSpeed;
            foodID[eatNum] = orderFood;
            CreateFoodRequest();
            isRequest = true;
            totalFood++;
        }
    }

    //お客さんの注文にかかる処理
    void DoRequest()
    {
        // Ordering stops during the story pause, after three orders, or while paying. The
        // countdown runs only while no order is pending, and a new order is placed when it drops
        // below zero.
        if (bachan.isStoryStop) return;
        if (totalFood >= totalFoodMax)
        {
            return;
        }
        if (state == STATE.PAY)
        {
            return;
        }
        if (!isRequest)
        {
            // The countdown is frame-time based, so a paused Update (open window or story stop)
            // also pauses ordering.
            requestTime -= Time.deltaTime;
            if (requestTime < 0)
            {
                // The delay is rearmed before the lookup. If nothing is orderable, the next
                // attempt comes one full delay later.
                CalcRequestTime();
                int orderFood = scriptManager.foodStockManagerScript.GetCanOrderFood(param, OrderedFoodID);
                if (orderFood != -1)
                {
                    for (int j = 0; j < MAXEATNUM; j++)
                    {
                        if (OrderedFoodID[j] == -1)
                        {
                            OrderedFoodID[j] = orderFood;
                            break;
                        }
                    }

                    GameObject.Find("SoundManager").SendMessage(
                        "PlaySE", SoundManager.SE.ORDER
                        );


                    //ストック予約入れる
                    scriptManager.foodStockManagerScript.ReserveStock(orderFood);

                    // Uses the same slot logic as QuickOrder. CreateFoodRequest reads
                    // foodID[eatNum], so this line must come before that call.
                    eatTime[eatNum] = needEatTime * buildManager.eatSpeed;
                    foodID[eatNum] = orderFood;
                    CreateFoodRequest();
                    isRequest = true;
                    totalFood++;
                }
            }
        }
    }
    //リクエストのUI作成
    void CreateFoodRequest()
    {
        // The bubble is placed one z unit below the customer and parented to it. Save checks for
        // this child to decide whether to rebuild a bubble on load.
        GameObject foodUI = Instantiate(
            foodRequest,
            transform.position - new Vector3(0, 0, 1),
            Quaternion.identity);

        //リクエストのIDを教える
        foodUI.SendMessage("SetRequest", foodID[eatNum]);
        // The bubble is created at the world position above before being parented, so it keeps
        // that spot relative to the customer.
        foodUI.transform.parent = transform;
    }
    //ロード時のリクエスト作成
    void LoadCreateFoodRequest()
    {
        // Once all three dishes are recorded (eatNum 3), it falls back to slot 2, which keeps the
        // index inside the arrays. For example, eatNum 3 shows foodID[2].
        int createNum = eatNum;
        if (createNum == MAXEATNUM)
        {
            createNum--;
        }
        GameObject foodUI = Instantiate(
            foodRequest,
            transform.position - new Vector3(0, 0, 1),
            Quaternion.identity);

        //リクエストのIDを教える
        foodUI.SendMessage("SetRequest", foodID[createNum]);
        foodUI.transform.parent = transform;
    }
    void WaitVibration()
    {
    }

    //入場
    void StartWalk()
    {
        //入場するためには奥にいる必要がある
        state = STATE.WALK;
        // The entrance walk starts at depth -3.
        Vector3 position = transform.position;
        position.z = -3;
        transform.position = position;
        Vector3 endValue = Vector3.zero;

        // Both sides head for the same aisle point, (163, 232).
        switch (entrySide)
        {
            case ENTRYSIDE.SIDEA:
                endValue = new Vector3(163, 232, position.z);
                break;
            case ENTRYSIDE.SIDEB:
                endValue = new Vector3(163, 232, position.z);
                break;
        }
        // Speed is sampled when each leg starts, so turning fever on or off takes effect from the
        // next leg.
        float gameSpeed = 1.0f;
        if (scriptManager.gameManagerScript.isFeverMode)
        {
            gameSpeed = feverModeSpeed * gameManager.feverSpeedRate;
        }

        // The chain runs StartWalk, then TurnMove1, then TurnMove2, then TurnMove3 (seats 0 to 7)
        // or straight to OnGoal (seats 8 to 11).
        transform.DOLocalMove(endValue, 2.5f * baseWalkDuration / gameSpeed).OnComplete(TurnMove1);
    }
    //90度曲がる
    void TurnMove1()
    {
        // Even seats 0 to 6 head for (38, 280) facing LEFT. Odd seats 1 to 7 and seats 8 to 11
        // head for (281, 188) facing RIGHT. An unlisted seat would tween to the origin.
        Vector3 position = transform.position;
        position.z = -3;
        Vector3 endValue = Vector3.zero;
        switch (placeIndex)
        {
            case 0:
                //向いてる方向から上に向かう
                endValue = new Vector3(38, 280, position.z);
                ChangeDirection(DIRECTION.LEFT);
                break;
            case 1:
                //向いてる方向から下に向かう
                endValue = new Vector3(281, 188, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
            case 2:
                //向いてる方向から上に向かう
                endValue = new Vector3(38, 280, position.z);
                ChangeDirection(DIRECTION.LEFT);
                break;
            case 3:
                //向いてる方向から下に向かう
                endValue = new Vector3(281, 188, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
            case 4:
                //向いてる方向から上に向かう
                endValue = new Vector3(38, 280, position.z);
                ChangeDirection(DIRECTION.LEFT);
                break;
            case 5:
                //向いてる方向から下に向かう
                endValue = new Vector3(281, 188, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
            case 6:
                //向いてる方向から上に向かう
                endValue = new Vector3(38, 280, position.z);
                ChangeDirection(DIRECTION.LEFT);
                break;
            case 7:
                //向いてる方向から下に向かう
                endValue = new Vector3(281, 188, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                //向いてる方向から下に向かう
                endValue = new Vector3(281, 188, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
        }
        float gameSpeed = 1.0f;
        if (scriptManager.gameManagerScript.isFeverMode)
        {
            gameSpeed = feverModeSpeed * gameManager.feverSpeedRate;
        }

        // The tween starts from the current transform, and the assignment after it changes only z
        // to -3, moving the customer onto the walkway's depth layer.
        transform.DOLocalMove(endValue, 2.5f * baseWalkDuration / gameSpeed).OnComplete(TurnMove2);
        transform.position = position;
    }
    //通路から席の方へ
    void TurnMove2()
    {
        // Seats 0 to 7 walk to their aisle marker (even seats to customerWayA1 to A4, odd seats to
        // B1 to B4) and then run TurnMove3. Seats 8 to 11 go to customerWayC1 to C4 and end at
        // OnGoal.
        Vector3 position = transform.position;
        Vector3 endValue = Vector3.zero;
        ChangeDirection(DIRECTION.FRONT);
        float gameSpeed = 1.0f;
        if (scriptManager.gameManagerScript.isFeverMode)
        {
            gameSpeed = feverModeSpeed * gameManager.feverSpeedRate;
        }

        float moveTime = 2.5f * baseWalkDuration / gameSpeed;
        // The fixed z values on some cases set the depth the customer walks at on this leg. The
        // same value goes into position, which is written back after the switch.
        switch (placeIndex)
        {
            case 0:

                endValue = GameObject.Find("customerWayA1").transform.position;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(TurnMove3);
                break;
            case 1:
                endValue = GameObject.Find("customerWayB1").transform.position;
                endValue.z = -210;
                position.z = endValue.z;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(TurnMove3);
                break;
            case 2:
                endValue = GameObject.Find("customerWayA2").transform.position;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(TurnMove3);
                break;
            case 3:
                endValue = GameObject.Find("customerWayB2").transform.position;
                endValue.z = -210;
                position.z = endValue.z;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(TurnMove3);
                break;
            case 4:
                endValue = GameObject.Find("customerWayA3").transform.position;
                endValue.z = -20;
                position.z = endValue.z;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(TurnMove3);
                break;
            case 5:
                endValue = GameObject.Find("customerWayB3").transform.position;
                endValue.z = -210;
                position.z = endValue.z;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(TurnMove3);
                break;
            case 6:
                endValue = GameObject.Find("customerWayA4").transform.position;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(TurnMove3);
                break;
            case 7:
                endValue = GameObject.Find("customerWayB4").transform.position;
                endValue.z = -225;
                position.z = endValue.z;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(TurnMove3);
                break;
            case 8:
                endValue = GameObject.Find("customerWayC1").transform.position;
                endValue.z = -275;
                position.z = endValue.z;

                //迂回路なので移動時間はちょっと短め
                moveTime = 1.25f * baseWalkDuration / gameSpeed;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(OnGoal);
                break;
            case 9:
                endValue = GameObject.Find("customerWayC2").transform.position;
                endValue.z = -305;
                position.z = endValue.z;
                //迂回路なので移動時間はちょっと短め
                moveTime = 1.25f * baseWalkDuration / gameSpeed;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(OnGoal);
                break;
            case 10:
                endValue = GameObject.Find("customerWayC3").transform.position;
                endValue.z = -240;
                position.z = endValue.z;
                //迂回路なので移動時間はちょっと短め
                moveTime = 1.25f * baseWalkDuration / gameSpeed;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(OnGoal);
                break;
            case 11:
                endValue = GameObject.Find("customerWayC4").transform.position;
                endValue.z = -240;
                position.z = endValue.z;
                //迂回路なので移動時間はちょっと短め
                moveTime = 1.25f * baseWalkDuration / gameSpeed;
                transform.DOLocalMove(endValue,
                    moveTime).OnComplete(OnGoal);
                break;
        }
        transform.position = position;
    }
    //横からテーブルへ
    void TurnMove3()
    {
        // Last leg, from the aisle marker to a fixed point beside the seat: even seats face RIGHT
        // and odd seats face LEFT. The cases that set position.z do so before building endValue so
        // the target shares that depth. Seats 1, 3 and 5 keep the current z.
        Vector3 position = transform.position;
        Vector3 endValue = Vector3.zero;
        switch (placeIndex)
        {
            case 0:
                position.z = -150;
                endValue = new Vector3(-219, 147, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
            case 1:
                endValue = new Vector3(-96, 69, position.z);
                position.z = -210;
                ChangeDirection(DIRECTION.LEFT);
                break;
            case 2:
                position.z = -90;
                endValue = new Vector3(-90, 194, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
            case 3:
                endValue = new Vector3(32, 115, position.z);
                ChangeDirection(DIRECTION.LEFT);
                break;
            case 4:
                position.z = -30;
                endValue = new Vector3(9, 231, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
            case 5:
                endValue = new Vector3(125, 152, position.z);
                ChangeDirection(DIRECTION.LEFT);
                break;
            case 6:
                position.z = -148;
                endValue = new Vector3(-219, 147, position.z);
                ChangeDirection(DIRECTION.RIGHT);
                break;
            case 7:
                position.z = -225;
                endValue = new Vector3(-189, 31, position.z);
                ChangeDirection(DIRECTION.LEFT);
                break;
        }
        float gameSpeed = 1.0f;
        if (scriptManager.gameManagerScript.isFeverMode)
        {
            gameSpeed = feverModeSpeed * gameManager.feverSpeedRate;
        }


        transform.position = position;

        // Lasts 0.625 s at normal speed. OnGoal then snaps the customer exactly onto the seat
        // marker.
        transform.DOLocalMove(endValue, 1.25f * baseWalkDuration / gameSpeed).OnComplete(OnGoal);
    }
    void CloseDoor()
    {
        switch (entrySide)
        {
            case ENTRYSIDE.SIDEA:
                break;
            case ENTRYSIDE.SIDEB:
                break;
        }
    }
    void OpenDoor()
    {
        switch (entrySide)
        {
            case ENTRYSIDE.SIDEA:
                break;
            case ENTRYSIDE.SIDEB:
                break;
        }
    }
    //目標地点についた時の処理
    void OnGoal()
    {
        // PAY, EAT and STORY are kept because they can only come from Load here. Any other state
        // becomes SITWAIT, and the tutorial flag is raised.
        Vector3 position = transform.position;
        if (state != STATE.PAY
            && state != STATE.EAT
            && state != STATE.STORY)
        {
            tutorialManager.isSitWait = true;
            state = STATE.SITWAIT;
        }
        // For example, placeIndex 3 looks up "goal4". The customer snaps to it exactly, so the
        // tweened end points only need to be close.
        string goalName = "goal" + (placeIndex + 1);
        position = GameObject.Find(goalName).transform.position;
        transform.position = position;
        baseVibrationPos = position;
        ChangeDirection(DIRECTION.FRONT);
        //食事中なら時間ロード
        if (state == STATE.EAT)
        {
            // Eating customers restored by Load get their bar back. The timer is dereferenced
            // here, so LoadAddFood must already have created it.
            Vector3 timerPos = transform.position;
            timerPos.x -= needEatTime;
            timerPos.y += 80;
            timerPos.z = 0f;
            timer.transform.position = timerPos;

            // Restores the elapsed and total eating time that Load read into these fields.
            timer.GetComponent<eatTimer>().loadTime(loadEatTime, loadEatFinishTime);
        }
    }
    //食事開始
    public void Eat()
    {
        // Clearing isRequest resumes the order countdown. A new delay is drawn only when
        // buildManager.eatNum is above totalFood. Otherwise the countdown resumes from what was
        // left when the last order was placed.
        state = STATE.EAT;
        isRequest = false;
        if (buildManager.eatNum > totalFood) {
            CalcRequestTime();
        }
    }
    //会計終了
    public void Bye()
    {
        // Spawns payMoney / 25 coins under the Canvas, then either shows the story bubble or
        // leaves. It expects the pay bubble child to still exist, because that child is destroyed
        // by name at the end.
        Vector3 size = new Vector3(1, 1, 1);
        int coinNum = payMoney / 25;
        //たくさんのお金ゲット演出
        GameObject canvas = GameObject.Find("Canvas"); //親のcanvas取得
        // Each coin is parented to the Canvas and then given unit scale, so the scale it had
        // before parenting does not carry over.
        for (int i = 0; i < coinNum; i++)
        {
            GameObject coinObj = Instantiate(
            coin,
            transform.position,
            Quaternion.identity);
            coinObj.transform.parent = canvas.transform;
            coinObj.transform.localScale = size;
        }

        if (param.ID != 0 && param.ID != 1) //サスケと忍者君はストーリーない
        {
            //ストーリー解放のリクエストをする
            if (scriptManager.eventDataManagerScript.isNew(param.ID))
            {
                // STORY keeps the customer seated. Update's STORY case calls SetOut once the event
                // is no longer reported as new.
                state = STATE.STORY;
                Vector3 pos = transform.position;
                pos.x -= needEatTime;
                pos.y += 45;
                pos.z = transform.position.z - 1.0f;

                // The bubble sits 10 units left of and 45 units above the customer, one z unit
                // below it, and is told which customer it belongs to.
                GameObject storyUI = Instantiate(StoryRequest, pos, Quaternion.identity);
                storyUI.transform.parent = transform;

                //どのお客様なのか教える
                storyUI.GetComponent<TalkHukidashi>().SetCustomerIndex(param.ID);
            }
            else
            {
                SetOut();
            }
        }
        else
        {
            SetOut();
        }
        //不要なものは削除
        Destroy(transform.Find("payHukidashi(Clone)").gameObject);

        //会計終わった時の挨拶
        GameObject bachanObj = GameObject.Find("bachan");
        bachanObj.GetComponent<bachan>().toWash();
    }
    public void SetOut()
    {
        //場所を開ける
        scriptManager.customerManagerScript.SetEmptyPlace(placeIndex);
        // From the next frame, Update's OUT case drives OutWalk, starting at outState 0.
        state = STATE.OUT;
        //退場時は反対が入り口になる
        entrySide = ENTRYSIDE.SIDEA;
        //空いた椅子を元の座標に戻す
        scriptManager.customerManagerScript.GetChairTransform(placeIndex).position = scriptManager.customerManagerScript.GetChairBasePos(placeIndex);
        // Direction is written directly, without ChangeDirection, so animIndex and scale are left
        // unchanged until the first exit leg sets them.
        direction = DIRECTION.BACK;
    }
    //退場時の移動処理
    void OutWalk()
    {
        // Every 0.1 s the walking speed is redrawn between 40 and 120 units per second, which
        // makes the exit pace uneven.
        speedChangeCount += Time.deltaTime;
        if (speedChangeCount >= 0.1f)
        {
            moveSpeed = Random.Range(40f, 120f);
            speedChangeCount = 0;
        }
        switch (outState)
        {

            // Seats 0 to 7 run steps 0 to 8: beside the seat, aisle marker, walkway, then (125,
            // 247), then entry A, with step 6 skipped. Seats 8 to 11 skip step 4, set up the final
            // leg in step 5, and walk it in step 6.
            case 0:
                InitOutWalkPosition();
                outState++;
                break;
            case 1:
                WalkMove();
                break;
            case 2:
                SetOutWalkPosition1();
                outState++;
                break;
            case 3:
                WalkMove();
                break;
            case 4:
                if (placeIndex >= 0 && placeIndex <= 7)
                {
                    SetOutWalkPosition2();
                    outState++;
                }
                else
                {
                    outState++;
                }
                break;
            case 5:
                if (placeIndex >= 0 && placeIndex <= 7)
                {
                    WalkMove();
                }
                else
                {
                    SetOutWalkPosition2();
                    outState++;
                }
                break;
            case 6:
                if (placeIndex >= 0 && placeIndex <= 7)
                {
                    outState++;
                }
                else
                {
                    WalkMove();
                    // Within 10 units of the goal the exit counts as closed, and within 3 units
                    // the customer is removed and customerManager's Bye is called.
                    if (Vector3.Distance(transform.position, new Vector3(goalPosition.x, goalPosition.y, transform.position.z)) < needEatTime)
                    {
                        if (!isClose)
                        {
                            entrySide = ENTRYSIDE.SIDEA;
                            isClose = true;
                        }
                    }
                    if (Vector3.Distance(transform.position, new Vector3(goalPosition.x, goalPosition.y, transform.position.z)) < 3)
                    {
                        scriptManager.customerManagerScript.Bye(param.ID);
                        Destroy(gameObject);
                    }
                }
                break;
            // Reached only by seats 0 to 7: the final leg goes to customerEntryA, because SetOut
            // set SIDEA.
            case 7:
                SetOutWalkPosition3();
                outState++;
                break;
            case 8:
                WalkMove();
                if (Vector3.Distance(transform.position, new Vector3(goalPosition.x, goalPosition.y, transform.position.z)) < needEatTime)
                {
                    if (!isClose)
                    {
                        isClose = true;
                    }
                }
                if (Vector3.Distance(transform.position, new Vector3(goalPosition.x, goalPosition.y, transform.position.z)) < 3)
                {
                    scriptManager.customerManagerScript.Bye(param.ID);
                    Destroy(gameObject);
                }
                break;
        }
        Vector3 posV = Camera.main.WorldToViewportPoint(transform.position);
        posV.z = transform.position.z;
        // Once the sprite is no longer drawn by any camera, the customer is also removed, wherever
        // it is on its path.
        if (!GetComponent<Renderer>().isVisible)
        {
            scriptManager.customerManagerScript.Bye(param.ID);
            Destroy(gameObject);
        }
    }
    //歩き移動処理
    void WalkMove()
    {
        // Moves along moveDirec. When within 3 units of the goal in x and y, it snaps to
        // goalPosition, including its z, and advances outState to start the next setup step.
        Vector3 position = transform.position;
        // moveDirec was normalized before its z was zeroed, so its x-y length is below 1 whenever
        // the goal's z differs, and the actual speed is a little lower than moveSpeed.
        position += moveDirec * moveSpeed * Time.deltaTime;
        if (Vector3.Distance(position, new Vector3(goalPosition.x, goalPosition.y, position.z)) < 3)
        {
            position = goalPosition;
            outState++;
        }
        transform.position = position;
    }
    //退場時の歩き設定
    void InitOutWalkPosition()
    {
        // Places the customer back at the point beside the seat that TurnMove3 ended on and aims
        // at the aisle marker used on the way in. Seats 8 to 11 start at their C marker and aim
        // for (281, 188).
        Vector3 position = transform.position;
        switch (placeIndex)
        {
            case 0:
                position = new Vector3(-219, 147, position.z);
                goalPosition = GameObject.Find("customerWayA1").transform.position;
                break;
            case 1:
                position = new Vector3(-96, 69, -210);
                goalPosition = GameObject.Find("customerWayB1").transform.position;
                goalPosition.z = position.z;
                break;
            case 2:
                position = new Vector3(-90, 194, position.z);
                goalPosition = GameObject.Find("customerWayA2").transform.position;
                break;
            case 3:
                position = new Vector3(32, 115, position.z);
                goalPosition = GameObject.Find("customerWayB2").transform.position;
                break;
            case 4:
                position = new Vector3(9, 231, position.z);
                goalPosition = GameObject.Find("customerWayA3").transform.position;
                break;
            case 5:
                position = new Vector3(125, 152, -210);
                goalPosition = GameObject.Find("customerWayB3").transform.position;
                goalPosition.z = position.z;
                break;
            case 6:
                position = new Vector3(-219, 147, -190);
                goalPosition = GameObject.Find("customerWayA4").transform.position;
                goalPosition.z = position.z;
                break;
            case 7:
                position = new Vector3(-189, 31, -225);
                goalPosition = GameObject.Find("customerWayB4").transform.position;
                goalPosition.z = position.z;
                break;
            // Seats 8 to 11 face BACK for this leg and keep it, because the facing check below
            // only covers seats under 8.
            case 8:
                position = GameObject.Find("customerWayC1").transform.position;
                ChangeDirection(DIRECTION.BACK);
                position.z = -260;
                goalPosition = new Vector3(281, 188, position.z);
                break;
            case 9:
                position = GameObject.Find("customerWayC2").transform.position;
                ChangeDirection(DIRECTION.BACK);
                position.z = -260;
                goalPosition = new Vector3(281, 188, position.z);
                break;
            case 10:
                position = GameObject.Find("customerWayC3").transform.position;
                ChangeDirection(DIRECTION.BACK);
                position.z = -240;
                goalPosition = new Vector3(281, 188, position.z);
                break;
            case 11:
                position = GameObject.Find("customerWayC4").transform.position;
                position.z = -240;
                ChangeDirection(DIRECTION.BACK);
                goalPosition = new Vector3(281, 188, position.z);
                break;
        }

        // Facing follows the sign of the x direction: RIGHT for positive, otherwise LEFT.
        moveDirec = goalPosition - position;
        moveDirec.Normalize();
        moveDirec.z = 0;
        if (placeIndex < 8)
        {
            if (moveDirec.x > 0)
            {
                ChangeDirection(DIRECTION.RIGHT);
            }
            else
            {
                ChangeDirection(DIRECTION.LEFT);
            }
        }
        transform.position = position;
    }
    //テーブルから下へ向かう
    void SetOutWalkPosition1()
    {
        // From the aisle marker to the walkway point: (38, 280) at z -3 for even seats and (281,
        // 188) for odd seats. Seats 8 to 11 head for (125, 247) and face LEFT.
        ChangeDirection(DIRECTION.BACK);
        Vector3 position = transform.position;
        switch (placeIndex)
        {
            case 0:
                position.z = -3;
                goalPosition = new Vector3(38, 280, position.z);
                break;
            case 1:
                position.z = -210;
                goalPosition = new Vector3(281, 188, position.z);
                break;
            case 2:
                position.z = -3;
                goalPosition = new Vector3(38, 280, position.z);
                break;
            case 3:
                position.z = -210;
                goalPosition = new Vector3(281, 188, position.z);
                break;
            case 4:
                position.z = -3;
                goalPosition = new Vector3(38, 280, position.z);
                break;
            case 5:
                position.z = -210;
                goalPosition = new Vector3(281, 188, position.z);
                break;
            case 6:
                position.z = -3;
                goalPosition = new Vector3(38, 280, position.z);
                break;
            case 7:
                position.z = -225;
                goalPosition = new Vector3(281, 188, position.z);
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                position.z = -5;
                goalPosition = new Vector3(125, 247, position.z);
                //椅子の裏から行く場所は右から
                ChangeDirection(DIRECTION.LEFT);
                break;
        }



        // The customer is moved to the new z immediately, so the depth change happens at the start
        // of the leg.
        moveDirec = goalPosition - position;
        moveDirec.Normalize();
        moveDirec.z = 0;
        transform.position = position;
    }
    //入り口まで歩いて戻る
    void SetOutWalkPosition2()
    {
        // Depth returns to -3. Seats 0 to 7 target (125, 247), since entrySide is SIDEA after
        // SetOut. Seats 8 to 11 go straight to customerEntryA.
        Vector3 position = transform.position;
        position.z = -3;
        switch (placeIndex)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                switch (entrySide)
                {
                    case ENTRYSIDE.SIDEA:
                        goalPosition = new Vector3(125, 247, position.z);
                        break;
                    case ENTRYSIDE.SIDEB:
                        goalPosition = new Vector3(163, 232, position.z);
                        break;
                }
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                ChangeDirection(DIRECTION.BACK);
                switch (entrySide)
                {
                    case ENTRYSIDE.SIDEA:
                        goalPosition = GameObject.Find("customerEntryA").transform.position;
                        break;
                    case ENTRYSIDE.SIDEB:
                        goalPosition = GameObject.Find("customerEntryB").transform.position;
                        break;
                }
                break;
        }



        moveDirec = goalPosition - position;
        moveDirec.Normalize();
        moveDirec.z = 0;
        if (placeIndex < 8)
        {
            if (moveDirec.x > 0)
            {
                ChangeDirection(DIRECTION.RIGHT);
            }
            else
            {
                ChangeDirection(DIRECTION.LEFT);
            }
        }
        transform.position = position;
    }
    /// <summary>
    /// Sets the final leg to the entry marker for seats 0 to 7. For seats 8 to 11 the goal is left
    /// as it was.
    /// </summary>
    public void SetOutWalkPosition3()
    {
        Vector3 position = transform.position;
        switch (placeIndex)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                ChangeDirection(DIRECTION.BACK);
                switch (entrySide)
                {
                    case ENTRYSIDE.SIDEA:
                        goalPosition = GameObject.Find("customerEntryA").transform.position;
                        break;
                    case ENTRYSIDE.SIDEB:
                        goalPosition = GameObject.Find("customerEntryB").transform.position;
                        break;
                }
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                break;
        }

        moveDirec = goalPosition - position;
        moveDirec.Normalize();
        moveDirec.z = 0;
        transform.position = position;
    }

    //料理を食器に追加
    public void AddFood(GameObject food)
    {
        // Fills slot eatNum and then increments it, so eatNum must be below 3 when this is called.
        eatObject[eatNum] = food;

        //大好物かどうか
        if (scriptManager.customerManagerScript.isFavFood(param.ID, food.GetComponent<tableFood>().foodID))
        {
            scriptManager.effectManagerScript.EntrySatisfactionEffect(
                gameObject, -10f, 80, 0f
                );
        }
        // The bar is placed 10 units left of and 80 units above the customer, at z 0.
        Vector3 timerPos = transform.position;
        timerPos.x -= needEatTime;
        timerPos.y += 80;
        timerPos.z = 0f;
        // The bar only gets this dish's time while eating or when isSitEat is set. A dish added in
        // any other state adds nothing to the bar.
        if (state == STATE.EAT
            || isSitEat)
        {
            if (timer == null)
            {
                timer = Instantiate(eatTimerObj, timerPos, Quaternion.identity);
                // With worldPositionStays false, timerPos is kept as a position relative to
                // TimerGrp instead of a world position.
                timer.transform.SetParent(GameObject.Find("TimerGrp").transform, false);
            }
            // Adds the dish's full remaining time, so the bar's total is the sum over the dishes
            // added.
            timer.GetComponent<eatTimer>().AddFinishTime(eatTime[eatNum]);
            isSitEat = false;
        }
        eatNum++;
    }

    //ロード時追加
    public void LoadAddFood(GameObject food, int i = 0)
    {
        // Load-time version of AddFood: it uses the given slot, leaves eatNum as loaded, and shows
        // no favourite effect. The log lines run only in development builds.
        if (Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("LoadAddFoodIndex : " + i);
            UnityEngine.Debug.Log("LoadAddFoodObject : " + food.name);
        }
        eatObject[i] = food;

        Vector3 timerPos = transform.position;
        timerPos.x -= needEatTime;
        timerPos.y += 80;
        timerPos.z = 0f;
        if (state == STATE.EAT
            || isSitEat)
        {
            if (timer == null)
            {
                timer = Instantiate(eatTimerObj, timerPos, Quaternion.identity);
                timer.transform.SetParent(GameObject.Find("TimerGrp").transform, false);
            }
            timer.GetComponent<eatTimer>().AddFinishTime(eatTime[i]);
            isSitEat = false;
        }
    }


    //食事場所場所を入れてあげる
    public int GetFoodIndex(int id)
    {
        // Returns the first slot holding id, or 0 when there is none, which looks the same as a
        // match in slot 0. For example, with {5, -1, 7}, id 7 gives 2 and id 9 gives 0.
        for (int i = 0; i < MAXEATNUM; i++)
        {
            if (foodID[i] == id)
            {
                return i;
            }
        }
        return 0;
    }

    public STATE GetState()
    {
        return state;
    }

    void SetSitAnimation()
    {
        // Front-facing seats (even seats and 8 to 11) wrap at 16 eat frames and use frame 23 when
        // not eating. Back-facing seats (1, 3, 5, 7) use their first back eat frame instead. An
        // eating frame is shown only if some ordered dish has a food type other than 3 or 4.
        var isSitWait = true;
        switch (placeIndex)
        {
            case 0:
            case 2:
            case 4:
            case 6:
            case 8:
            case 9:
            case 10:
            case 11:
                if (animIndex >= eatFrontAnimMax)
                {
                    animIndex = 0;
                }
                if (state != STATE.SITWAIT
                    && state != STATE.PAY
                    && state != STATE.STORY)
                {
                    // These IDs read eatFrontIndex and all others read eatFrontIndex2. Apart from
                    // that, the two branches are the same.
                    if (param.ID == 0
                        || param.ID == 2
                        || param.ID == 4
                        || param.ID == 6
                        || param.ID == 7
                        || param.ID == 8)
                    {
                        for (int i = 0; i < MAXEATNUM; i++)
                        {
                            if (foodID[i] != -1
                            && scriptManager.foodManagerScript.GetType(foodID[i]) != 3
                            && scriptManager.foodManagerScript.GetType(foodID[i]) != 4)
                            {
                                isSitWait = false;
                            }
                        }
                        if (isSitWait)
                        {
                            material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, sitWaitIndexTop);
                            return;
                        }
                        // For example, table value 3 gives texture 3 + 8 = 11.
                        material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, eatFrontIndex[animIndex] + eatFrontIndexTop);
                    }
                    else
                    {
                        for (int i = 0; i < MAXEATNUM; i++)
                        {
                            if (foodID[i] != -1
                            && scriptManager.foodManagerScript.GetType(foodID[i]) != 3
                            && scriptManager.foodManagerScript.GetType(foodID[i]) != 4)
                            {
                                isSitWait = false;
                            }
                        }
                        if (isSitWait)
                        {
                            material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, sitWaitIndexTop);
                            return;
                        }
                        material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, eatFrontIndex2[animIndex] + eatFrontIndexTop);
                    }
                }
                else
                {
                    material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, sitWaitIndexTop);
                }
                break;
            case 1:
            case 3:
            case 5:
            case 7:
                if (animIndex >= eatBackAnimMax)
                {
                    animIndex = 0;
                }
                if (state != STATE.SITWAIT
                    && state != STATE.PAY
                    && state != STATE.STORY)
                {
                    for (int i = 0; i < MAXEATNUM; i++)
                    {
                        if (foodID[i] != -1
                        && scriptManager.foodManagerScript.GetType(foodID[i]) != 3
                        && scriptManager.foodManagerScript.GetType(foodID[i]) != 4)
                        {
                            isSitWait = false;
                        }
                    }
                    if (isSitWait)
                    {
                        // When no dish needs an eating animation, back-facing seats hold the first
                        // back eat frame instead of animating.
                        material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, eatBackIndex[0] + eatBackIndexTop);
                        return;
                    }
                    material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, eatBackIndex[animIndex] + eatBackIndexTop);

                }
                else
                {
                    material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, eatBackIndex[0] + eatBackIndexTop);
                }
                break;
        }
    }
    /// <summary>
    /// Unlike the direct state writes elsewhere in the class, this also restarts the frame counter.
    /// </summary>
    void ChangeAnimation(STATE newState)
    {
        animIndex = 0;
        state = newState;
    }
    void ChangeDirection(DIRECTION newDirection)
    {
        // Resetting animIndex starts the new facing on its first frame. Animate is called right
        // away so the texture changes in the same frame.
        animIndex = 0; //アニメーションリセット
        direction = newDirection;
        // Sprites are drawn at 128 units. RIGHT and LEFT get x scale -128, mirroring the texture
        // horizontally.
        float rotValue = 128;
        switch (newDirection)
        {
            case DIRECTION.FRONT:
            case DIRECTION.BACK:
                break;
            case DIRECTION.RIGHT:
            case DIRECTION.LEFT:
                rotValue = -128f;
                break;
        }
        Animate();
        Vector3 size = new Vector3(rotValue, 128, 1);
        transform.localScale = size;
    }
    void Animate()
    {
        // Frames advance when animTime reaches 0.3 s. Each table then wraps animIndex at its own
        // length, so four walk frames loop every 1.2 s.
        animTime += Time.deltaTime;
        if (animTime >= animChangeTime)
        {
            animTime = 0;
            animIndex++;
        }
        switch (state)
        {
            case STATE.WALK: //move
            case STATE.OUT:
                switch (direction)
                {
                    case DIRECTION.FRONT:
                    case DIRECTION.RIGHT:
                        if (animIndex >= walkFrontAnimMax)
                        {
                            animIndex = 0;
                        }
                        // Front walking frames add no offset, since walkFrontIndexTop is 0.
                        material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, walkFrontIndex[animIndex]);
                        break;
                    case DIRECTION.BACK:
                    case DIRECTION.LEFT:
                        if (animIndex >= walkBackAnimMax)
                        {
                            animIndex = 0;
                        }
                        material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, walkBackIndex[animIndex] + walkBackIndexTop);
                        break;
                }
                break;
            // The standing idle state always shows texture 0.
            case STATE.STANDWAIT: //idle
                animIndex = 0;
                material.mainTexture = scriptManager.customerManagerScript.GetTexture(param.ID, animIndex);
                break;
            case STATE.SITWAIT:

                SetSitAnimation();
                break;
            case STATE.EAT:
                SetSitAnimation();
                break;
            case STATE.PAY:
                SetSitAnimation();
                break;
            case STATE.STORY:
                SetSitAnimation();
                break;
        }


    }

    void CalcRequestTime()
    {
        // Random.Range with floats includes both ends, so the delay is between 3 and 4 s times
        // orderSpeed. For example, orderSpeed 0.5 gives 1.5 to 2 s.
        requestTime = Random.Range(requestTimeBase - 1f, requestTimeBase) * buildManager.orderSpeed; //それぞれ違う
        // Fever mode replaces the delay with a fixed 0.25 s.
        if (scriptManager.gameManagerScript.isFeverMode)
        {
            requestTime = 0.25f;
        }

    }
    /// <summary>
    /// Must be called before Start runs for Start to skip its own setup.
    /// </summary>
    public void OnIsBackGroundCustomer()
    {
        isBackGroundCustomer = true;
    }
    //---セーブ・ロード処理---//
    public void Save(int index)
    {
        //キャラクターの状態
        PlayerPrefs.SetString("charaState" + index, state.ToString());

        //キャラクターのID
        PlayerPrefs.SetInt("charaPlamId" + index, param.ID);

        //待機場所
        PlayerPrefs.SetInt("charaPlaceIndex" + index, placeIndex);

        //食器関係
        for (int i = 0; i < eatTime.Length; i++)
        {
            // Every key ends with the customer index. Per-slot keys also start with the slot
            // number, for example "2charaFoodID5" for slot 2 of customer 5.
            PlayerPrefs.SetFloat(i + "charaEatTime" + index, eatTime[i]);
        }
        for (int i = 0; i < foodID.Length; i++)
        {
            PlayerPrefs.SetInt(i + "charaFoodID" + index, foodID[i]);
        }
        for (int i = 0; i < OrderedFoodID.Length; i++)
        {
            PlayerPrefs.SetInt(i + "charaOrderedFoodID" + index, OrderedFoodID[i]);
        }
        // The dish key is deleted and then written again only for occupied slots, so in Load,
        // HasKey alone tells whether that slot had a dish on the table.
        for (int i = 0; i < eatObject.Length; i++)
        {
            if (PlayerPrefs.HasKey(i + "charaEatObj" + index))
            {
                PlayerPrefs.DeleteKey(i + "charaEatObj" + index);
            }

            if (eatObject[i] != null)
            {
                PlayerPrefs.SetInt(i + "charaEatObj" + index, i);
            }
        }
        // isRequest is stored as the text "True" or "False", which bool.Parse reads back.
        PlayerPrefs.SetInt("charaEatNum" + index, eatNum);
        PlayerPrefs.SetInt("charaPayMoney" + index, payMoney);
        PlayerPrefs.SetInt("charaTotalFood" + index, totalFood);

        //リクエストの有無
        PlayerPrefs.SetString("isRequest" + index, isRequest.ToString());

        //ロード時に注文要求する必要がないか
        if (transform.Find("foodRequest(Clone)") == null)
        {
            PlayerPrefs.SetInt("isCreateFoodRequest" + index, 0);
        }
        else
        {
            PlayerPrefs.SetInt("isCreateFoodRequest" + index, 1);
        }

        //料理時間
        if (timer != null)
        {
            PlayerPrefs.SetFloat("eatFinishTime" + index, timer.GetComponent<eatTimer>().GetEatFinishTime());
            PlayerPrefs.SetFloat("eatTime" + index, timer.GetComponent<eatTimer>().GetEatTime());
        }



    }

    public void Load(int index)
    {
        //キャラクターの状態
        state = (STATE)System.Enum.Parse(typeof(STATE), PlayerPrefs.GetString("charaState" + index));
        // Enum.Parse and bool.Parse throw on a missing key, so Load needs Save to have run earlier
        // for this index.
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CHAR: index " + index);
            UnityEngine.Debug.Log("CHAR: state " + state);
        }


        //リクエストの有無
        isRequest = bool.Parse(PlayerPrefs.GetString("isRequest" + index));
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CHAR: isRequest " + isRequest);
        }

        //IDの読み込み
        param.ID = PlayerPrefs.GetInt("charaPlamId" + index);
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CHAR: param.ID " + param.ID);
        }


        //食事場所場所の読み込み
        placeIndex = PlayerPrefs.GetInt("charaPlaceIndex" + index);
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CHAR: placeIndex " + placeIndex);
        }

        //食器関係
        for (int i = 0; i < eatTime.Length; i++)
        {
            // placeIndex, state and eatTime are read before the dish loop below, because the
            // marker name and the table-food rebuild depend on them.
            eatTime[i] = PlayerPrefs.GetFloat(i + "charaEatTime" + index);
            if (UnityEngine.Debug.isDebugBuild)
            {
                UnityEngine.Debug.Log("CHAR: eatTime " + eatTime[i]);
            }
        }
        // Read before the corrections below, which compare it to MAXEATNUM.
        eatNum = PlayerPrefs.GetInt("charaEatNum" + index);
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CHAR: eatNum " + eatNum);
        }

        for (int i = 0; i < OrderedFoodID.Length; i++)
        {
            OrderedFoodID[i] = PlayerPrefs.GetInt(i + "charaOrderedFoodID" + index);
            if (UnityEngine.Debug.isDebugBuild)
            {
                UnityEngine.Debug.Log("CHAR: OrderedFoodID " + OrderedFoodID[i]);
            }
        }


        // A saved foodID of -1 means no order in that slot, and no table marker is looked up for
        // it.
        for (int i = 0; i < foodID.Length; i++)
        {
            foodID[i] = PlayerPrefs.GetInt(i + "charaFoodID" + index);
            if (UnityEngine.Debug.isDebugBuild)
            {
                UnityEngine.Debug.Log("CHAR: foodID " + foodID[i]);
            }

            //食事場所に置いてあったものを探す
            if (foodID[i] != -1)
            {
                // For example, placeIndex 2 and slot 0 give "foodposition3_1", the marker where
                // that dish sits on the table.
                string pos = "foodposition";
                pos += (placeIndex + 1).ToString();
                pos += "_";
                pos += (i + 1).ToString();
                GameObject takepos = GameObject.Find(pos);
                // Table food is rebuilt only for an eating customer whose slot had a dish when
                // saved.
                if (state == STATE.EAT
                    && PlayerPrefs.HasKey(i + "charaEatObj" + index))
                {
                    scriptManager.foodManagerScript.SetTableFood(takepos, foodID[i], this.gameObject, true, i);
                }
            }

        }
        // Restored so that the coin count in Bye matches what was earned before saving.
        payMoney = PlayerPrefs.GetInt("charaPayMoney" + index);
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CHAR: payMoney " + payMoney);
        }

        totalFood = PlayerPrefs.GetInt("charaTotalFood" + index);
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CHAR: totalFood " + totalFood);
            UnityEngine.Debug.Log("CHAR: isCreateFoodRequest " + PlayerPrefs.GetInt("isCreateFoodRequest" + index));
        }
        //リバイバル状態
        isRevival = true;

        //バグかもしれない場所があるので補正をかけておく
        //待機場所がおかしかったら退場させて終了
        if (placeIndex == -1)
        {
            // Turning OUT makes the switch below release this customer and destroy it.
            state = STATE.OUT;
        }
        // All three dishes already received means no order is pending any more.
        if (isRequest)
        {
            if (eatNum == MAXEATNUM)
            {
                isRequest = false;
            }
        }
        // A waiting or walking customer that already has three dishes is sent out instead of being
        // restored.
        if (state == STATE.SITWAIT
            || state == STATE.WALK)
        {
            if (eatNum == MAXEATNUM)
            {
                state = STATE.OUT;
            }
        }

        //読み込み時の状態から子オブジェクトを作っていく
        switch (state)
        {
            // The order bubble is rebuilt only if one existed at save time. Otherwise the pending
            // order is dropped so that the countdown can resume.
            case STATE.SITWAIT:

                if (isRequest)
                {
                    if (PlayerPrefs.GetInt("isCreateFoodRequest" + index) == 1)
                    {
                        LoadCreateFoodRequest();
                    }
                    else
                    {
                        isRequest = false;
                    }
                }
                break;
            case STATE.EAT:
                // Eating customers get their bubble back on the same rule, whatever the value of
                // isRequest.
                if (PlayerPrefs.GetInt("isCreateFoodRequest" + index) == 1)
                {
                    LoadCreateFoodRequest();
                }
                else
                {
                    isRequest = false;
                }
                break;
            // The pay bubble is rebuilt so that Bye can find and destroy it later.
            case STATE.PAY:
                CreatePayRequest();
                break;
            // Rebuilds the story bubble with the same offsets as Bye.
            case STATE.STORY:
                Vector3 pos = transform.position;
                pos.x -= needEatTime;
                pos.y += 45;
                pos.z = transform.position.z - 1.0f;

                GameObject storyUI = Instantiate(StoryRequest, pos, Quaternion.identity);
                storyUI.transform.parent = transform;

                //どのお客様なのか教える
                storyUI.GetComponent<TalkHukidashi>().SetCustomerIndex(param.ID);
                break;
            // Destroy takes effect at the end of the frame, so code running later in this frame
            // still sees the object.
            case STATE.OUT:
                scriptManager.customerManagerScript.Bye(param.ID);
                Destroy(gameObject);
                break;
        }
        //時間関係を持っていたら
        if (PlayerPrefs.HasKey("eatFinishTime" + index))
        {
            // These keys are written only when a timer existed, so an eating customer's bar can be
            // restored in OnGoal.
            loadEatFinishTime = PlayerPrefs.GetFloat("eatFinishTime" + index);
            loadEatTime = PlayerPrefs.GetFloat("eatTime" + index);
            if (UnityEngine.Debug.isDebugBuild)
            {
                UnityEngine.Debug.Log("CHAR: loadEatFinishTime " + loadEatFinishTime);
                UnityEngine.Debug.Log("CHAR: loadEatTime " + loadEatTime);
            }
        }
    }

    /// <summary>
    /// Filled by Load and read only by OnGoal when restoring an eating customer's bar.
    /// </summary>
    float loadEatTime;
    float loadEatFinishTime;
}
