/*
 * Plays a dialogue event as a growing column of chat windows. SetEventData loads one character's
 * lines into message, and OnClick advances through them; the first Update also calls OnClick once.
 * Each advance shifts the existing windows with moveMessageWindow and sets dispWait; Update counts
 * it down, then EntryMessageWindow spawns the next window and EntryEmotion plays its sound and
 * effect, while Update reveals the text one character at a time. Once every line is open, a
 * closing button is added; OnSkip jumps straight to that state. Dragging and the scrollbar move
 * the shared messageWindow object within 0 to talkLength.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class EventManager : MonoBehaviour
{
    /// <summary>
    /// Window prefabs indexed by side; EntryMessageWindow instantiates entry 0 or 1 according to
    /// the side it computes.
    /// </summary>
    public RectTransform[] messagePrefab = new RectTransform[2];
    /// <summary>
    /// Every spawned window in creation order; the last entry is the one being typed into, and
    /// moveMessageWindow shifts all of them.
    /// </summary>
    private List<RectTransform> messageWindows = new List<RectTransform>();
    /// <summary>
    /// Portraits indexed by side; the speaking side is drawn at full color and the other is dimmed
    /// to half gray.
    /// </summary>
    public Image[] face = new Image[2];
    /// <summary>
    /// A line whose side equals this value is placed on side 1; every other line goes on side 0.
    /// </summary>
    private int rightID = 1;
    /// <summary>
    /// Lines of the current event, filled by SetEventData; messageCountNow counts how many have
    /// been opened.
    /// </summary>
    private List<EVENTDATA> message = new List<EVENTDATA>();
    /// <summary>
    /// True until the first Update, which opens the first line through OnClick.
    /// </summary>
    private bool isFirstMessage = true;

    public bool isStart;
    /// <summary>
    /// Seconds between character reveals in Update.
    /// </summary>
    public float talkSpeed = 0.025f;
    /// <summary>
    /// Scroll range of the message column, recomputed when the windows overflow; OnScroll and
    /// OnDrag map scrollbar values 0 to 1 onto 0 to talkLength.
    /// </summary>
    public float talkLength = 1f;
    public bool isAuto;
    public RectTransform tanzakuButton;
    public RectTransform endingButton;
    public RectTransform finishButton;
    public Text nameText;
    /// <summary>
    /// Compared with eventDataManager.mainStoryID to choose between the ending button and the
    /// tanzaku button.
    /// </summary>
    public int charIndex = -1;
    /// <summary>
    /// Closing button placed after the final line; once it is set, OnClick adds no further button
    /// and moveMessageWindow shifts by its height.
    /// </summary>
    private RectTransform lastButton;
    /// <summary>
    /// Lines opened so far; the current line is message[messageCountNow - 1], so that index is only
    /// valid once this is above zero.
    /// </summary>
    private int messageCountNow;
    public GameObject scrollBar;
    public VerticalLayoutGroup messageWindow;
    //最初に開くメッセージの座標
    const float startY = -100f;

    //追加発生
    bool isTalking;
    /// <summary>
    /// Characters of the current line revealed so far.
    /// </summary>
    int strCurrent;
    /// <summary>
    /// Time accumulated since the last character reveal.
    /// </summary>
    float talkTime;
    /// <summary>
    /// Countdown set by moveMessageWindow; when it reaches zero in Update, the next window is
    /// spawned.
    /// </summary>
    float dispWait;
    /// <summary>
    /// Set when the reader asks for the next line, and cleared by EntryMessageWindow once that line
    /// is spawned.
    /// </summary>
    bool goNext;
    /// <summary>
    /// True when this is the character's last event, which selects the ending or tanzaku button
    /// instead of the finish button.
    /// </summary>
    bool isLastEvent;

    void Start()
    {
        // The scrollbar stays hidden until EntryMessageWindow finds that the windows overflow.
        scrollBar.SetActive(false);
        lastButton = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape closes the dialogue unless a tanzakuDetail or EndingGrp clone is open; either
        // way, the rest of the frame is skipped.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (GameObject.Find("tanzakuDetail(Clone)") == null && GameObject.Find("EndingGrp(Clone)") == null)
            {
                Close();
            }
            return;
        }

        //次が押された
        if (goNext && dispWait >= 0f)
        {
            // On the first advance, moveMessageWindow returns before setting dispWait, so dispWait
            // is still 0 and this decrement spawns the window in the same frame; later advances
            // wait about 0.15 seconds. Once dispWait turns negative, the spawn cannot repeat.
            dispWait -= Time.deltaTime;
            if (dispWait <= 0f)
            {
                int side = EntryMessageWindow();
                // 会話エフェクト
                EntryEmotion(side);
            }
        }

        //文字送り
        if (isTalking)
        {
            // talkTime starts at talkSpeed, so the first character appears on the next tick.
            talkTime += Time.deltaTime;
            if (talkTime > talkSpeed)
            {
                talkTime = 0f;
                strCurrent++;
                // For example, a five-character line sends prefixes of length 1 to 5 on successive
                // ticks; at strCurrent 6, typing stops.
                if (strCurrent <= message[messageCountNow - 1].msg.Length)
                {
                    string msg = message[messageCountNow - 1].msg.Substring(0, strCurrent);
                    messageWindows[messageWindows.Count - 1].SendMessage("SetText", msg);
                }
                else
                {
                    isTalking = false;
                }
            }
        }

        //最初のメッセージ処理
        if (isFirstMessage)
        {
            // Because isFirstMessage is still true during this call, OnClick requests the next
            // line instead of completing the current one. With an empty message list, OnClick goes
            // straight to adding the closing button.
            isTalking = true;
            OnClick();
            isFirstMessage = false;
        }
    }

    /// <summary>
    /// Resets the per-event counters and forgets the windows and the closing button; SetEventData
    /// calls it before refilling message.
    /// </summary>
    void Init()
    {
        messageWindows.Clear();
        messageCountNow = 0;
        lastButton = null;
    }

    /// <summary>
    /// Opens the next line: it advances messageCountNow, chooses the side, sets the portraits and
    /// name, spawns a window and starts typing. With isSkip, the full text is shown at once and
    /// typing is turned off. It returns the side for EntryEmotion.
    /// </summary>
    int EntryMessageWindow(bool isSkip = false)
    {
        messageCountNow++;

        int side = 0;
        int notSide = 1;
        // For example, with rightID 1 a side-1 line is shown on side 1 and dims face[0], while a
        // side-0 line is shown on side 0 and dims face[1].
        if(rightID == message[messageCountNow - 1].side)
        {
            side = 1;
            notSide = 0;
        }

        // face[1] and the name are re-enabled on every line and hidden only for the 婆２ talker.
        face[1].enabled = true;
        nameText.enabled = true;
        if ((message[messageCountNow - 1].talker == "婆２"))
        {
            face[1].enabled = false;
            nameText.enabled = false;
        }


        face[notSide].color = new Color(0.5f, 0.5f, 0.5f, 1f);
        face[side].color = new Color(1f, 1f, 1f, 1f);

        // 特定キャラに名前強制変更処理
        switch (message[messageCountNow - 1].talker)
        {
            // The 爺 and ま talkers replace the portrait and name with those of customer 10 and
            // customer 7 respectively.
            case "爺":
                face[1].sprite = scriptManager.customerManagerScript.GetFaceSprite(10);
                nameText.text = scriptManager.customerManagerScript.GetName(10);
                break;
            case "ま":
                face[1].sprite = scriptManager.customerManagerScript.GetFaceSprite(7);
                nameText.text = scriptManager.customerManagerScript.GetName(7);
                break;
            default:
                break;
        }

        //トークウィンドウのインスタンシエイト
        RectTransform newWindow = Instantiate(messagePrefab[side]);
        // The window is parented to the object named messageWindow and placed 200 above that
        // object's current local y, so the current scroll offset is included.
        newWindow.SetParent(GameObject.Find("messageWindow").transform, false);
        Vector3 pos = newWindow.position;
        newWindow.localPosition = new Vector3(0, 200 + GameObject.Find("messageWindow").transform.localPosition.y, pos.z);

        // The text is emptied first, SetWindow then receives the full line, and Update fills the
        // text in afterward.
        newWindow.SendMessage("SetText", string.Empty);

        newWindow.SendMessage("SetWindow", message[messageCountNow - 1].msg);

        // The newest window becomes the first child in the hierarchy, while it stays the last
        // entry in messageWindows.
        newWindow.SetAsFirstSibling();
        messageWindows.Add(newWindow);

        // Typing begins on the next Update tick.
        talkTime = talkSpeed;
        isTalking = true;
        goNext = false;

        if (isSkip)
        {
            string msg = message[messageCountNow - 1].msg;
            messageWindows[messageWindows.Count - 1].SendMessage("SetText", msg);
            isTalking = false;
        }

        // rect0 is the oldest window. Once its world y is -400 or lower, the scroll range becomes
        // its distance from 0, and the scrollbar size becomes the visible 400 divided by that
        // range.
        if (messageWindows.Count >= 1)
        {
            // 会話ウィンドウの終点を現在のウィンドウに
            var rect0 = messageWindows[0].GetComponent<RectTransform>();

            // メッセージ量超過時だけ
            if ((rect0.position.y <= -400))
            {
                // スクロールバー表示
                scrollBar.SetActive(true);

                // スクロールバー初期化処理
                float topY = 0f;
                // For example, an oldest window at y -800 gives talkLength 800 and a scrollbar
                // size of 0.5.
                float viewLength = 400f;
                talkLength = Mathf.Abs(topY - rect0.position.y);

                // スクロールバー調整 画面上に表示されたメッセージウィンドウの長さを全体ウィンドウの長さでわった値を表示
                scrollBar.GetComponent<Scrollbar>().size = viewLength / talkLength;
            }

        }

        return side;
    }

    /// <summary>
    /// Plays the sound for the current line's emote and asks the effect manager for an effect index
    /// on the given side. An unmatched or empty emote plays the normal talk sound with no effect.
    /// Two emotes pick a different effect index for each side, and two emote strings share one
    /// case.
    /// </summary>
    private void EntryEmotion(int side)
    {
        switch (message[messageCountNow - 1].emote)
        {
            case "笑い":
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_LAUGH);
                //常に第二引数はside 0にキャラ1 : 1にキャラ2で汎用的に

                scriptManager.effectManagerScript.EntryEmotion(1, side);
                break;
            case "喜び":
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_JOY);
                if (side == 0) scriptManager.effectManagerScript.EntryEmotion(0, side);
                else scriptManager.effectManagerScript.EntryEmotion(6, side);
                break;
            case "怒る":
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_ANGRY);
                scriptManager.effectManagerScript.EntryEmotion(2, side);
                break;
            case "困る":
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_WORRIED);
                scriptManager.effectManagerScript.EntryEmotion(4, side);
                break;
            case "落ち込む":
            case "悲しい":
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_FEELDOWN);
                scriptManager.effectManagerScript.EntryEmotion(3, side);
                scriptManager.effectManagerScript.EntryEmotion(3, side);
                break;
            case "うろたえる":
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_PANIC);
                scriptManager.effectManagerScript.EntryEmotion(5, side);
                break;
            case "？":
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_QUESTION);
                if (side == 0) scriptManager.effectManagerScript.EntryEmotion(8, side);
                else scriptManager.effectManagerScript.EntryEmotion(9, side);

                break;
            case "！":
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_SUPRISED);
                scriptManager.effectManagerScript.EntryEmotion(10, side);
                break;
            default:
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.TALK_NORMAL);
                break;
        }
    }



    /// <summary>
    /// Shifts every window down by the newest window's height plus 30, or by the closing button's
    /// height once it exists. The move is tweened over 0.125 seconds, or applied at once when
    /// isAnimate is false, and then dispWait is set.
    /// </summary>
    void moveMessageWindow(bool isAnimate = true)
    {
        // With no line opened there is no window to measure, so the method returns without setting
        // dispWait.
        if (messageCountNow == 0)
        {
            // 最初のスキップ時等
            return;
        }

        // For example, a newest window 120 high moves every window by -150.
        float moveValue = (messageWindows[messageWindows.Count - 1].GetComponent<RectTransform>().sizeDelta.y + 30f) * (-1);
        if (lastButton != null)
        {
            moveValue = lastButton.GetComponent<RectTransform>().sizeDelta.y * (-1);
        }
        // 追加メッセージウィンドウ以外のウィンドウを移動
        for (int i = 0; i < messageWindows.Count; i++)
        {
            Vector3 cachePos = messageWindows[i].localPosition;
            cachePos.y = cachePos.y + moveValue;
            if (isAnimate)
            {
                messageWindows[i].GetComponent<RectTransform>().DOLocalMoveY(cachePos.y, 0.125f);
            }
            else
            {
                messageWindows[i].GetComponent<RectTransform>().localPosition = cachePos;
            }
        }

        // 0.15 is longer than the 0.125-second tween, so the next window appears after the move
        // finishes.
        dispWait = 0.15f; //0.15秒後にNPCの吹き出しを表示
    }

    //イベントにキャラ情報と発生イベントIDをもらう
    public void SetEventData(int charID, int eventID)
    {
        // Sets the character's portrait and name, resets the counters with Init, then rebuilds
        // message. Lines from the 婆 or 婆２ talkers get side 0, and all others get side 1.
        charIndex = charID;

        isLastEvent = scriptManager.eventDataManagerScript.isLastEvent(charID, eventID);


        //顔立ち絵の設定
        face[1].sprite = scriptManager.customerManagerScript.GetFaceSprite(charID);
        nameText.text = scriptManager.customerManagerScript.GetName(charID);
        Init();

        message.Clear();
        for (int messageID = 0; messageID < scriptManager.eventDataManagerScript.GetEventLength(charID, eventID); messageID++)
        {

            EVENTDATA data;
            if (scriptManager.eventDataManagerScript.GetTalker(charID, eventID, messageID) == "婆" || scriptManager.eventDataManagerScript.GetTalker(charID, eventID, messageID) == "婆２")
            {
                data.side = 0;
                if (scriptManager.eventDataManagerScript.GetTalker(charID, eventID, messageID) == "婆２")
                {
                    // face[1] is hidden at load time when any line uses 婆２; EntryMessageWindow
                    // re-enables it for each line.
                    this.face[1].enabled = false;
                }
            }
            else
            {
                data.side = 1;
            }
            
            data.msg = scriptManager.eventDataManagerScript.GetMessage(charID, eventID, messageID);

            //表情遷移
            data.emote = scriptManager.eventDataManagerScript.GetEmote(charID, eventID, messageID);
            data.talker = scriptManager.eventDataManagerScript.GetTalker(charID, eventID, messageID);

            message.Add(data);
        }
    }
    public void Close()
    {
        // Clears bachan.isStoryStop, plays the cancel sound, calls OnSprite on an open storyZukan
        // clone, then destroys this dialogue object.
        bachan.isStoryStop = false;
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);

        GameObject storyZukanObj = GameObject.Find("storyZukan(Clone)");
        if (storyZukanObj)
        {
            storyZukanObj.GetComponent<storyZukan>().OnSprite();
        }


        Destroy(gameObject);
    }

    /// <summary>
    /// Opens every remaining line instantly with its full text, then adds the closing button in the
    /// same way OnClick does. If all lines are already open, it returns with no sound and no
    /// button.
    /// </summary>
    public void OnSkip()
    {
        //全て表示
        if (messageCountNow >= message.Count) return;

        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);


        if (messageCountNow > 0)
        {
            // The line being typed is completed first, because isSkip only fills in the newly
            // spawned windows.
            messageWindows[messageWindows.Count - 1].SendMessage("SetText", message[messageCountNow - 1].msg);
        }
        // Each remaining line shifts the column without animation and then spawns; for example,
        // with 2 of 5 lines open, three windows are added.
        for (int i = messageCountNow; i < message.Count; i++)
        {
            moveMessageWindow(false);
            EntryMessageWindow(true);
        }
        // The button goes to startY plus 200 for the ending or tanzaku button, or plus 250 for the
        // finish button, offset by the column's scroll. For example, with the column at 0, the
        // finish button lands at y 150.
        float offsetY = 200;
        if (isLastEvent)
        {
            if (charIndex == eventDataManager.mainStoryID)
            {
                lastButton = Instantiate(endingButton);
            }
            else
            {
                lastButton = Instantiate(tanzakuButton);

                // The character is marked cleared only when the tanzaku button is chosen.
                scriptManager.customerManagerScript.SetClear(charIndex);
                //ゾーンによる持ち帰りボタン追加
                if (GameObject.Find("zukanDetail(Clone)") != null)
                {
                    GameObject.Find("zukanDetail(Clone)").GetComponent<zukanDetail>().showTanzakuIcon();
                }
            }

        }
        else
        {
            lastButton = Instantiate(finishButton);
            offsetY = 250;
        }

        lastButton.SetParent(GameObject.Find("messageWindow").transform, false);
        Vector3 pos = lastButton.position;
        lastButton.transform.position = new Vector3(0, startY + offsetY + GameObject.Find("messageWindow").transform.localPosition.y, pos.z);

        lastButton.SetAsFirstSibling();

        // This final animated move shifts by the button's height, because lastButton is now set.
        moveMessageWindow();
    }


    //スクロールバーがスクロールされたら呼ばれる
    public void OnScroll()
    {
        //スクロール実行
        float nextY = talkLength * (scrollBar.GetComponent<Scrollbar>().value);
        // Maps scrollbar value 0 to 1 onto 0 to talkLength; for example, a value of 0.25 with
        // talkLength 800 sets y to 200.
        GameObject obj = GameObject.Find("messageWindow");
        var pos = obj.transform.localPosition;
        pos.y = nextY;
        obj.transform.localPosition = pos;
    }

    public void OnClick()
    {
        // BeginDrag sets isDrag, so the click that ends a drag only clears the flag.
        if (isDrag)
        {
            isDrag = false;
            return;
        }

        //タップ開始時の位置を記録
        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.localPosition);
        Vector3 tapPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z));
        // Records the same starting positions as BeginDrag, for OnDrag to measure from.
        tapStartPosY = tapPos.y;

        //メッセージウィンドウの位置を記録
        GameObject windowObj = GameObject.Find("messageWindow");
        Vector3 pos = windowObj.transform.localPosition;
        windowStartPosY = pos.y;

        //全てのメッセージ表示済みかつ最後のメッセージを表示したらタンザク入手ボタンを表示する
        if (goNext || messageCountNow >= message.Count)
        {
            // This branch is reached while a line is pending or when all lines are open. Only the
            // second case, with no button yet, adds the closing button. Every path through it
            // returns, so a pending line is never requested twice.
            if (!goNext && messageCountNow >= message.Count && lastButton == null)
            {
                float offsetY = 200;
                if (isLastEvent)
                {

                    if (charIndex == eventDataManager.mainStoryID)
                    {
                        lastButton = Instantiate(endingButton);
                    }
                    else
                    {
                        lastButton = Instantiate(tanzakuButton);

                        scriptManager.customerManagerScript.SetClear(charIndex);
                    }

                }
                else
                {
                    lastButton = Instantiate(finishButton);
                    offsetY = 250;
                }



                lastButton.SetParent(GameObject.Find("messageWindow").transform, false);
                Vector3 lastpos = lastButton.position;
                lastButton.transform.position = new Vector3(0, startY + offsetY + GameObject.Find("messageWindow").transform.localPosition.y, lastpos.z);

                lastButton.SetAsFirstSibling();

                moveMessageWindow();

                if (charIndex != eventDataManager.mainStoryID)
                {
                    //ゾーンによる持ち帰りボタン追加
                    if (GameObject.Find("zukanDetail(Clone)") != null && isLastEvent)
                    {
                        GameObject.Find("zukanDetail(Clone)").GetComponent<zukanDetail>().showTanzakuIcon();
                    }
                }


            }
            return;
        }

        //文字送り中ならスキップ（例外で初めてのテキストは何があっても表示）
        if (isTalking && !isFirstMessage)
        {
            // A tap during typing shows the whole line; a tap after typing has finished requests
            // the next line.
            string msg = message[messageCountNow - 1].msg;
            messageWindows[messageWindows.Count - 1].SendMessage("SetText", msg);
            isTalking = false;
        }
        else
        {
            goNext = true;
            strCurrent = 0;
        }

        // 会話ウィンドウを動かす
        if (goNext)
        {
            // Moving the windows sets dispWait, which Update counts down before spawning the next
            // window.
            moveMessageWindow();
        }
    }

    public void BeginDrag()
    {
        // Dragging only starts while the scrollbar is shown, which is after the column has
        // overflowed.
        if (!scrollBar.activeInHierarchy)
        {
            return;
        }

        isDrag = true;
        //タップ開始時の位置を記録
        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.localPosition);
        Vector3 tapPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z));
        tapStartPosY = tapPos.y;

        //メッセージウィンドウの位置を記録
        GameObject windowObj = GameObject.Find("messageWindow");
        Vector3 pos = windowObj.transform.localPosition;
        windowStartPosY = pos.y;
    }

    /// <summary>
    /// Drag state shared by OnClick, BeginDrag and OnDrag.
    /// </summary>
    bool isDrag;
    float tapStartPosY;
    float windowStartPosY;
    /// <summary>
    /// Moves the column by the pointer's vertical travel since the drag began, clamped to 0 to
    /// talkLength, and updates the scrollbar to match. For example, a start at 100 and 50 upward
    /// with talkLength 800 gives y 150 and value 0.1875.
    /// </summary>
    public void OnDrag()
    {
        if (!isDrag)
        {
            return;
        }

        //ドラッグ位置を取得
        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.localPosition);
        Vector3 tapPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z));
        float dragValue = tapPos.y - tapStartPosY;

        GameObject windowObj = GameObject.Find("messageWindow");
        Vector3 pos = windowObj.transform.localPosition;
        pos.y = windowStartPosY + dragValue;

        //y座標の移動値を制限
        pos.y = Mathf.Clamp(pos.y, 0, talkLength);


        windowObj.transform.localPosition = pos;

        scrollBar.GetComponent<Scrollbar>().value = pos.y / talkLength;
    }
    /// <summary>
    /// One dialogue line as filled in by SetEventData; SetEventData sets side to 0 for the 婆 and 婆２
    /// talkers and to 1 for all others.
    /// </summary>
    struct EVENTDATA
    {
        public int side;//どっちが言ったか 0 は店主で　1は婆
        public string msg;
        public string emote;//表情差分用に追加
        public string talker;
    }

}
