/*
 * Limits a coin video reward with a 300-second cooldown stored in PlayerPrefs. The stored year and
 * month, plus `s2`, a seconds count within the month (day*86400 + hour*3600 + minute*60 + second),
 * mark the cooldown start. `GetCD` returns 0 when the year or month has moved on, otherwise it
 * returns the seconds left. The button either calls the reward video or opens `my_image`, whose
 * text Update counts down from `remainTime`.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MyAdiconTime : MonoBehaviour
{
    public GameObject my_image;
    private Text textUI;
    private int remainSec;
    private int min;
    private int sec;
    private int CD = 300;
    private float remainTime;

    private CYReceiver cY = new CYReceiver();

    /// <summary>
    /// 第一次进游戏用的
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetInt("isfirstgame") == 0)
        {
            PlayerPrefs.SetInt("saveY", DateTime.Now.Year);
            PlayerPrefs.SetInt("saveM", DateTime.Now.Month);
            // `s2` is set 270 seconds in the past, so on a first launch only 30 seconds of
            // cooldown remain.
            PlayerPrefs.SetInt("s2", GetNowSS() - 270);
            PlayerPrefs.SetInt("isfirstgame", 1);
        }
    }
    void Start()
    {
        textUI = my_image.transform.FindChild("Text").GetComponent<Text>();
    }


    void Update()
    {
        // `remainTime` keeps decreasing every frame, even while the panel is closed; the button
        // reloads it from `GetCD`.
        remainSec = (int)(remainTime -= Time.deltaTime);
        min = remainSec / 60;
        sec = remainSec % 60;
        textUI.text = "还剩余" + min + ":" + sec;
        // Pads single-digit seconds, so 65 seconds shows as 1:05. Zero or less is replaced below.
        if (sec <= 9)
        {
            textUI.text = "还剩余" + min + ":" + "0" + sec;
        }
        if (remainSec <= 0)
        {
            textUI.text = "可以播放视频了";
            remainSec = 0;
        }
    }
    public void MyAdiconBtn()//点击金币按钮调用的方法
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        remainTime = GetCD();//获得冷却
        // Zero means the cooldown is over, and only then is the video requested.
        if (remainTime <= 0)
        {
            Debug.LogWarning("点击了左上角激励视频按钮======");
            TalkingDataGA.DoCallAD_Jili("jinbi");
        }
        else
        {
            my_image.SetActive(true);//打开冷却界面
        }
    }
    public void My_bool()//关闭冷却界面的方法
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        my_image.SetActive(false);
    }

    public int GetCD()
    {

        int year = DateTime.Now.Year;       // 当前日期
        int month = DateTime.Now.Month;
        int saveY = PlayerPrefs.GetInt("saveY");   // 保存的日期
        int saveM = PlayerPrefs.GetInt("saveM");
        // A later year or month counts as expired. An earlier date returns the full CD, and the
        // same month defers to `GetNowS`.
        if (year > saveY)
        {
            return 0;
        }
        if (year == saveY)
        {
            if (month > saveM)
            {
                return 0;
            }
            if (month == saveM)
            {
                return GetNowS();
            }
            return CD;
        }

        return CD;
    }

    /// <summary>
    /// 正在的秒数
    /// </summary>
    /// <returns></returns>
    public int GetNowS()
    {
        // For example, the 3rd at 01:00:05 gives 3*86400 + 3600 + 5 = 262805.
        int nowS = DateTime.Now.Day * 3600 * 24 + DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60
            + DateTime.Now.Second;
        int s2 = PlayerPrefs.GetInt("s2");
        nowS -= s2;
        // If 290 seconds have passed since `s2`, this returns 10. A negative difference returns
        // the full 300.
        if (nowS >= CD)
        {
            return 0;
        }

        if (nowS > 0)
        {
            return CD - nowS;
        }

        return CD;
    }
    public int GetNowSS()
    {
        return (DateTime.Now.Day * 3600 * 24 + DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
    }
}
