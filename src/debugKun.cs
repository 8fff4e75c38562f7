/*
 * Public handlers that each push one game system to its limit or change the time speed through the
 * shared scriptManager references. MenuOpen and MenuClose switch between showing openButton and
 * showing every debugButton.
 */
using UnityEngine;

public class DebugKun : MonoBehaviour {

    public GameObject[] debugButton;
    public GameObject openButton;
    void Awake()
    {
    }

	// Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
	}

    //所持金カンスト
    public void MoneyMax()
    {
        // The second argument passed to AddMoney is false.
        scriptManager.gameManagerScript.AddMoney(gameManager.MONEYMAX, false);
    }

    //建物カンスト
    public void BuildMax()
    {
        // Calls Build for every index of buildObj, with false as the second argument.
        for (int i = 0; i < scriptManager.buildManagerScript.buildObj.Length; ++i)
        {
            scriptManager.buildManagerScript.Build(i, false);
        }
    }

    //イベントカンスト
    public void EventMax()
    {
        scriptManager.eventDataManagerScript.OpenAllEvent();
    }

    public void MenuClose()
    {
        // Closing leaves only openButton visible; MenuOpen does the reverse.
        openButton.SetActive(true);
        for (int i = 0; i < debugButton.Length; ++i)
        {
            debugButton[i].SetActive(false);
        }
    }

    public void MenuOpen()
    {
        openButton.SetActive(false);
        for (int i = 0; i < debugButton.Length; ++i)
        {
            debugButton[i].SetActive(true);
        }
    }

    public void RyouriMax()
    {
        scriptManager.foodManagerScript.CanCookAll();
    }

    //ライフ無駄無し
    public void LifeStop()
    {
        scriptManager.cookPointManagerScript.SetNoLifeMode();
    }

    public void ShopLvMax()
    {
        scriptManager.shopLvManagerScript.MaxLevel();
    }

	public void CustomerFlagON()
	{
		scriptManager.customerManagerScript.AddAllCustomer();
	}

    //タイム
    public void Timex1()
    {
        // Each Timex handler writes timeSpeedMode directly, with no other state changed.
        scriptManager.timeManagerScript.timeSpeedMode = TimeManager.TimeSpeed.x1;
    }
    public void Timex10()
    {
        scriptManager.timeManagerScript.timeSpeedMode = TimeManager.TimeSpeed.x10sec;
    }
    public void Timex60()
    {
        scriptManager.timeManagerScript.timeSpeedMode = TimeManager.TimeSpeed.x1min;
    }
    public void Timex300()
    {
        scriptManager.timeManagerScript.timeSpeedMode = TimeManager.TimeSpeed.x5min;
    }
    public void Timex600()
    {
        scriptManager.timeManagerScript.timeSpeedMode = TimeManager.TimeSpeed.x10min;
    }
}
