/*
 * Holds each character's story (event) dialogue lines and per-event open and new flags, and
 * answers queries about them for other scripts that reach it through scriptManager. Load must run
 * before any query: it builds charMax flag arrays of eventMax entries, fills each character's talk
 * list from Resources assets, then overlays saved flags from PlayerPrefs, and Save writes the same
 * keys back. Start separately loads the title table that GetTitle searches. OnEvent sets both
 * flags, re-checks main story unlock thresholds by summing GBP from open events, and refreshes NEW
 * marks on icons and the zukan objects. Lines of one event are expected to sit next to each other
 * in a character's list, because the line getters find the event's first line and offset from it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class eventDataManager : MonoBehaviour
{
    /***** リストで用意！できるたびにAddしていく *****/
    //********** プレハブ欄 ********//
    public GameObject eventManagerPrefab;       // Canvasにインスタンス化するprefab
    public GameObject storyInfoPrefab;          // ストーリーが追加されたときに表示するオブジェクト
    /// <summary>
    /// Sizes both per-character arrays and bounds the load loops, so character indices run from 0
    /// to charMax-1.
    /// </summary>
    private const int charMax = 11;             // 登場するキャラの人数                   :全員登場した時点で最大値取得
    /// <summary>
    /// Length of every isOpen and isNew array and the upper bound of each per-character event scan,
    /// so an event index must stay below it.
    /// </summary>
    private const int eventMax = 14;   //（プレイヤー含めた）1キャラのストーリー数 :全て実装できた時点で最大値取得
    /// <summary>
    /// Serves both as the character index whose events form the main story and as the exclusive
    /// bound of the sub-story loops in CheckMainStory, isSubStoryAllOpen and OpenAllEvent.
    /// </summary>
    public const int mainStoryID = 10;              // メインストーリーとして扱うキャラクターID

    [System.Serializable]
    public struct EVENTNAME
    {
        public int costomerID;  // 客のIDを格納
        public int eventID;     // ストーリーのIDを格納
        public string title;    // ストーリータイトルを格納
    }

    /// <summary>
    /// Filled in Start from the eventTitle asset and searched linearly by GetTitle.
    /// </summary>
    public EVENTNAME[] eventName;


    [System.Serializable]
    public class TALKDATA
    {
        public int eventID;
        public string face;     // エモーション
        public string talker;   // しゃべっている人の名前（ツッコミにも使う）
        public string message;  // メッセージ本文
    }

    [System.Serializable]
    public class EVENTDATA
    {
        /// <summary>
        /// All event lines of one character in asset order; a line's eventID ties it to its event.
        /// </summary>
        public List<TALKDATA> talks;
    }

    /// <summary>
    /// イベントを開く。好感度に応じて自動で開くことにする（変更あったら言ってね）
    /// </summary>
    [System.Serializable]
    public struct EVENTOPEN
    {
        public bool[] isOpen; // そのイベント（ストーリー）が見られるかどうか
        public bool[] isNew;  // そのイベント（ストーリー）が新規開放されたかどうか
    }

    /// <summary>
    /// Each entry and its talks list are created in Load, so a query made before Load meets null.
    /// </summary>
    private EVENTDATA[] eventData = new EVENTDATA[charMax];    // キャラクター毎のイベントデータ
    /// <summary>
    /// Load replaces both bool arrays of every entry with new eventMax-long arrays.
    /// </summary>
    private EVENTOPEN[] eventOpen = new EVENTOPEN[charMax];    // キャラクター毎の開放データ



    // Use this for initialization
    void Start()
    {
        string path = "Data/eventTitle";
        // Resources.Load yields null when no asset is at the path, and the as cast yields null on
        // a type mismatch; either way the loop below would throw.
        Entity_eventTitle eventTitleData = Resources.Load(path) as Entity_eventTitle;

        eventName = new EVENTNAME[eventTitleData.param.Count];
        for (int i = 0; i < eventTitleData.param.Count; ++i)
        {
            eventName[i] = new EVENTNAME();

            // IDs are shifted on the way in: a row with charID 0 and eventID 1 is stored as
            // costomerID 1 and eventID 0, and GetTitle compares against these stored values.
            eventName[i].costomerID = (int)eventTitleData.param[i].charID + 1;
            eventName[i].eventID = (int)eventTitleData.param[i].eventID - 1;
            eventName[i].title = eventTitleData.param[i].Title;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// イベントを開始する
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    public void StartEvent(int charID,int eventID)
    {
        // An unseen event sets the static bachan.isStoryStop, which foodTimer.Update checks before
        // advancing cooking.
        if (scriptManager.eventDataManagerScript.isNew(charID, eventID))
        {
            bachan.isStoryStop = true;
        }

        // SetParent with false keeps the prefab's local layout under the Canvas instead of its
        // world position.
        GameObject eventManagerObj = Instantiate(eventManagerPrefab);
        GameObject canvas = GameObject.Find("Canvas");
        eventManagerObj.transform.SetParent(canvas.transform, false);

        EventManager em = eventManagerObj.GetComponent<EventManager>();

        // On a first viewing the object named "skip" is deactivated after the event UI is created;
        // GameObject.Find returns only active objects.
        if (scriptManager.eventDataManagerScript.isNew(charID, eventID))
        {
            GameObject.Find("skip").SetActive(false);
        }

        em.SetEventData(charID, eventID);
    }


    /// <summary>
    /// イベントが存在するか確認する
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    /// <returns></returns>
    public bool isEventExist(int charID, int eventID)
    {
        // An event exists when at least one talk line carries its ID; characters 0 and 1 get empty
        // lists in Load, so this returns false for them.
        for (int i = 0; i < eventData[charID].talks.Count; i++)
        {
            if (eventData[charID].talks[i].eventID == eventID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// イベントが見られるかどうか確認する
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    /// <returns></returns>
    public bool isEventOpen(int charID, int eventID)
    {
        // Same scan as isEventExist plus the open flag; eventID also indexes isOpen, so it must be
        // below eventMax.
        for (int i = 0;i<eventData[charID].talks.Count; i++)
        {
            if (eventData[charID].talks[i].eventID == eventID && eventOpen[charID].isOpen[eventID])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// //イベントが最後のものか
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    /// <returns></returns>
    public bool isLastEvent(int charID, int eventID)
    {
        // Walks IDs upward and stops at the first ID with no lines; the ID just before that gap is
        // the last one. Example: events 0 to 3 exist and 4 has no lines, so only eventID 3 returns
        // true.
        int i = 0;
        int firstNull = eventMax;
        for (i = 0; i < eventMax; i++)
        {
            if (isEventExist(charID, i) == false)
            {
                if (eventID == i - 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        // Reached only when every ID below eventMax has lines, making eventMax-1 the last event.
        if (eventID == firstNull - 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// キャラが持つ最終イベント番号
    /// </summary>
    /// <param name="charID"></param>
    /// <returns></returns>
    public int GetLastEvent(int charID)
    {
        int i = 0;
        // Returns the ID before the first gap: events 0 to 3 exist gives 3, none exist gives -1,
        // all exist gives eventMax-1.
        for (i = 0; i < eventMax; i++)
        {
            if (isEventExist(charID, i) == false)
            {
                break;
            }
        }
        return i - 1;
    }



    /// <summary>
    /// 指定したキャラの指定したイベントのデータ数を返す
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    /// <returns></returns>
    public int GetEventLength(int charID, int eventID)
    {
        int max = 0;
        // Counts matching lines anywhere in the list; with contiguous lines this is how many index
        // values GetTalker, GetMessage and GetEmote accept.
        for (int i = 0; i < eventData[charID].talks.Count; i++)
        {
            if (eventData[charID].talks[i].eventID == eventID)
            {
                max++;
            }
        }
        return max;
    }

    /// <summary>
    /// しゃべる人を返す
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public string GetTalker(int charID, int eventID, int index)
    {
        // Finds the event's first line and steps index positions past it. Example: the event's
        // lines sit at list positions 5 to 8, so index 2 reads position 7.
        for (int i = 0; i < eventData[charID].talks.Count; i++)
        {
            if (eventData[charID].talks[i].eventID == eventID)
            {
                return eventData[charID].talks[i + index].talker;
            }
        }
        // With no matching line, this logs, pauses the editor through Debug.Break, and returns the
        // literal text "null".
        Debug.Log("イベントデータから顔情報が取得できません");
        Debug.Break();
        return "null";
    }

    /// <summary>
    /// メッセージを返す
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public string GetMessage(int charID, int eventID, int index)
    {
        // Same lookup as GetTalker, returning the message text.
        for (int i = 0; i < eventData[charID].talks.Count; i++)
        {
            if (eventData[charID].talks[i].eventID == eventID)
            {
                return eventData[charID].talks[i + index].message;
            }
        }
        Debug.Log("イベントデータからメッセージ情報が取得できません");
        Debug.Break();
        return "null";
    }

    /// <summary>
    /// 表情を返す
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public string GetEmote(int charID, int eventID, int index)
    {
        // Same lookup as GetTalker, returning the face (emotion) string.
        for (int i = 0; i < eventData[charID].talks.Count; i++)
        {
            if (eventData[charID].talks[i].eventID == eventID)
            {
                return eventData[charID].talks[i + index].face;
            }
        }
        Debug.Log("イベントデータからエモーション情報が取得できません");
        Debug.Break();
        return "null";
    }

    /// <summary>
    /// 指定したキャラの指定したイベントのタイトルを返す
    /// </summary>
    /// <param name="charID"></param>
    /// <param name="eventID"></param>
    /// <returns></returns>
    public string GetTitle(int charID, int eventID)
    {
        // Compares against the shifted IDs stored in Start, and returns the text "null" when no
        // row matches.
        for (int i = 0; i < eventName.Length; i++)
        {
            if (eventName[i].costomerID == charID && eventName[i].eventID == eventID)
            {
                return eventName[i].title;
            }
        }

        return "null";
    }


    //----------

    private bool isSubStoryAllOpen()
    {
        // True only when every index below eventMax is open for characters 0 to mainStoryID-1,
        // including indices that have no lines.
        for (int i = 0; i < mainStoryID; ++i)
        {
            for (int j = 0; j < eventMax; ++j)
            {
                if (!isOpen(i, j))
                {
                    return false;
                }
            }
        }
        return true;
    }

    // 条件が満たされたらメインストーリーを解放する
    public void CheckMainStory()
    {
        bool isAllOpen = false; // サブストーリーが全部見終わったか

        // 獲得済み最大ゴールドボルテージを取得する
        int gbpTotal = 0; // 最大ゴールドボルテージ
        // The total is rebuilt from every open sub-story event on each call rather than kept in a
        // field.
        for (int i = 0; i < mainStoryID; ++i)
        {
            for (int j = 0; j < eventMax; ++j)
            {
                // 見終わったストーリーの場合
                if (isEventOpen(i, j))
                {
                    gbpTotal += scriptManager.customerManagerScript.GetEventGBP(i, j);
                }
            }
        }

        // メインストーリーが開放されているかを確認する
        for (int i = 0; i < eventMax; ++i)
        {
            // Main story event i opens once the total reaches its needGBP; the isOpen test keeps
            // an open one from being opened and announced again. Several can open in one call,
            // each with its own notice.
            if (gbpTotal >= scriptManager.customerManagerScript.mainEventParam[i].needGBP &&
                isOpen(mainStoryID, i) == false)
            {
                // OnEvent for mainStoryID skips CheckMainStory, so this call does not recurse.
                OnEvent(mainStoryID, i);

                // ストーリー追加通知を表示する
                GameObject StoryInfo = Instantiate(storyInfoPrefab);
                StoryInfo.transform.SetParent(GameObject.Find("Canvas").transform, false);

                // ばっちゃーんに吹き出しを作ってもらう
                GameObject.Find("bachan").GetComponent<bachan>().CreateStoryHukidashi();
            }
        }
    }

    /// <summary>
    /// 今まで見られなかったイベントをOnにする
    /// </summary>
    /// <param name="charIndex"></param>
    /// <param name="eventIndex"></param>
    public void OnEvent(int charIndex, int eventIndex)
    {
        // isNew is set with isOpen, so the event stays marked unseen until deleteNew clears it.
        eventOpen[charIndex].isNew[eventIndex] = true;
        eventOpen[charIndex].isOpen[eventIndex] = true;

        //常に最新のメインストーリーを確認
        if (charIndex != mainStoryID)
        {
            // Opening a sub-story event can raise the GBP total, so thresholds are checked again;
            // main story events skip this to avoid recursion.
            CheckMainStory();
        }

        scriptManager.customerManagerScript.SetIconNewMark();

        // 図鑑にNEWマークを表示する
        for (int i = 0; i < zukan_Customer.Length; ++i)
        {
            // zukan_Customer and zukanBachan are inspector fields and must be assigned before any
            // OnEvent call.
            zukan_Customer[i].GetComponent<zukan_customer>().SetCharaNewMark();
        }
        zukanBachan.GetComponent<zukanBachan>().SetNewMark();
    }

    /// <summary>
    /// 指定したイベントが今見られるかどうかを調べる
    /// </summary>
    /// <param name="charIndex"></param>
    /// <param name="eventIndex"></param>
    /// <returns></returns>
    public bool isOpen(int charIndex, int eventIndex)
    {
        // Unlike isEventOpen, this does not require the event to have lines.
        return eventOpen[charIndex].isOpen[eventIndex];
    }

    /// <summary>
    /// そのキャラに未見ストーリーがあるかどうか
    /// </summary>
    /// <param name="charIndex"></param>
    /// <returns></returns>
    public bool isNew(int charIndex)
    {
        // True when any event that has lines is still unseen.
        for (int i = 0; i < eventMax; i++)
        {
            if (isEventExist(charIndex, i) && eventOpen[charIndex].isNew[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// そのキャラの未見ストーリーIDを取得
    /// </summary>
    /// <param name="charIndex"></param>
    /// <returns></returns>
    public int GetIsNewId(int charIndex)
    {
        // Returns the lowest unseen index without checking for lines, or -1 when none is unseen.
        for (int i = 0; i < eventMax; i++)//反転させると一旦突破してからやり直せる
        {
            if (eventOpen[charIndex].isNew[i])
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 割とどうでもいいけど念のため
    /// </summary>
    /// <param name="charIndex"></param>
    /// <param name="eventIndex"></param>
    /// <returns></returns>
    public bool isNew(int charIndex, int eventIndex)
    {
        if (isEventExist(charIndex, eventIndex) && eventOpen[charIndex].isNew[eventIndex])
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 指定したストーリーのNEW!を消す
    /// </summary>
    /// <param name="charIndex"></param>
    /// <param name="eventIndex"></param>
    public void deleteNew(int charIndex, int eventIndex)
    {
        // Clears only the NEW flag; the event stays open.
        eventOpen[charIndex].isNew[eventIndex] = false;

        scriptManager.customerManagerScript.SetIconNewMark();
    }

    /// <summary>
    /// ストーリーが存在する全キャラクターの未見ストーリーがあるかどうか
    /// </summary>
    /// <returns></returns>
    public bool isThereNew()
    {
        // Scans every character below charMax, the main story character included.
        for (int j = 0; j < charMax; j++)
        {
            for (int i = 0; i < eventMax; i++)
            {
                if (isEventExist(j, i) && eventOpen[j].isNew[i])
                {
                    return true;
                }
            }

        }

        return false;
    }

    /// <summary>
    /// 全キャラクターの全イベントを開放する
    /// </summary>
    public void OpenAllEvent()
    {
        // Opens every index below eventMax for characters 0 to mainStoryID-1, whether or not it
        // has lines; each OnEvent re-runs CheckMainStory, so main story events whose thresholds
        // are met open along the way.
        for (int k = 0; k < mainStoryID; k++)   // キャラクター全部
        {
            for (int i = 0; i < eventMax; i++)  // イベント全部
            {
                OnEvent(k, i);
            }
        }
    }


    public GameObject[] zukan_Customer;
    public GameObject zukanBachan;

    /// <summary>
    /// 全開放Boolをセーブ
    /// </summary>
    public void Save()
    {
        for (int i = 0; i < eventOpen.Length; i++)
        {
            for (int j = 0; j < eventOpen[i].isOpen.Length; j++)
            {
                // Keys join the character index, a name and the event index, for example
                // "3eventOpenIsOpen5"; values are bool.ToString text that Load passes to
                // bool.Parse.
                PlayerPrefs.SetString(i.ToString() + "eventOpenIsOpen" + j.ToString(), eventOpen[i].isOpen[j].ToString());
            }
            for (int j = 0; j < eventOpen[i].isNew.Length; j++)
            {
                PlayerPrefs.SetString(i.ToString() + "eventOpenIsNew" + j.ToString(), eventOpen[i].isNew[j].ToString());
            }
        }
    }

    public void Load()
    {
        //ストーリー情報を読み込む
        for (int i = 0; i < charMax; i++)
        {
            // Every flag starts false, so without save data all events are closed.
            eventOpen[i].isOpen = new bool[eventMax];
            eventOpen[i].isNew = new bool[eventMax];

            for (int j = 0; j < eventMax; ++j)
            {
                eventOpen[i].isOpen[j] = false;
                eventOpen[i].isNew[j] = false;
            }
        }

        for (int i = 0; i < charMax; i++)
        {
            eventData[i] = new EVENTDATA();
            eventData[i].talks = new List<TALKDATA>();

            //csvファイルからデータ取得
            if (i >= 2)//NPCだけ
            {
                // Character i reads asset eventData(i-1), so i=2 reads "Data/eventData1".
                string path = "Data/eventData" + (i-1).ToString();
                Entity_eventData1 talkData = Resources.Load(path) as Entity_eventData1;

                for (int read = 0; read < talkData.param.Count; read++)
                {
                    TALKDATA newTalk = new TALKDATA();
                    // The asset's event IDs are shifted down by one, matching the title IDs stored
                    // in Start.
                    newTalk.eventID = (int)talkData.param[read].eventID - 1;
                    newTalk.face = talkData.param[read].face;
                    newTalk.talker = talkData.param[read].talker;
                    newTalk.message = talkData.param[read].message;

                    eventData[i].talks.Add(newTalk);
                }
            }
        }

        //一番最初でしか作られないKeyでセーブデータの有無を確認して読み込む
        if (PlayerPrefs.HasKey("0eventOpenIsOpen0"))
        {
            for (int i = 0; i < eventOpen.Length; i++)
            {
                for (int j = 0; j < eventOpen[i].isOpen.Length; j++)
                {
                    // If a single key is absent, GetString falls back to the current false value's
                    // text, so parsing still succeeds.
                    eventOpen[i].isOpen[j] = bool.Parse(PlayerPrefs.GetString(i.ToString() + "eventOpenIsOpen" + j.ToString(), eventOpen[i].isOpen[j].ToString()));
                }
                for (int j = 0; j < eventOpen[i].isNew.Length; j++)
                {
                    eventOpen[i].isNew[j] = bool.Parse(PlayerPrefs.GetString(i.ToString() + "eventOpenIsNew" + j.ToString(), eventOpen[i].isNew[j].ToString()));
                }
            }
        }
    }
}
