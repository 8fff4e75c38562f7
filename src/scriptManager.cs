using UnityEngine;

public class scriptManager : MonoBehaviour {

	private static gameManager gameManagerScriptChache = null;
	private static buildManager buildManagerScriptChache = null;
	private static foodManager foodManagerScriptChache = null;
	private static foodStockManager foodStockManagerScriptChache = null;
	private static cookPointManager cookPointManagerScriptChace = null;
	private static customerManager customerManagerScriptChache = null;
	private static eventDataManager eventDataManagerScriptChache = null;
	private static shopLvManager shopLvManagerChache = null;
    private static Swipe SwipeScriptChache = null;
	private static fontManager fontScriptChache = null;
	private static SoundManager soundScriptChache = null;
	private static effectManager effectScriptChache = null;
	private static infomationManager infomationManagerChache = null;
	private static tutorialManager tutorialManagerChache = null;
	private static weekManager weekManagerChache = null;
	private static ExecManager weekExecManagerChache = null;
	private static TimeManager timeManagerChache = null;
	private static ExecManager hpExecManagerChache = null;
	private static AdMobMediationController AdMobMediationControllerChache = null;
	private static localizeManager localizeManagerChache = null;

	public static gameManager gameManagerScript
	{
		get
		{
			if(gameManagerScriptChache == null)
			{
				gameManagerScriptChache =  GameObject.Find("gameManager").GetComponent<gameManager>();
				if(gameManagerScriptChache == null)
				{
					Debug.Log("gameManagerが見つかりません。");
					Debug.Break();
				}
			}

			return gameManagerScriptChache;
		}
	}

	public static buildManager buildManagerScript
	{
		get
		{
			if(buildManagerScriptChache == null)
			{
				buildManagerScriptChache = GameObject.Find("buildManager").GetComponent<buildManager>();
				if(buildManagerScriptChache == null)
				{
					Debug.Log("buildManagerが見つかりません。");
					Debug.Break();
				}
			}

			return buildManagerScriptChache;
		}
	}

	public static foodManager foodManagerScript
	{
		get
		{
			if(foodManagerScriptChache == null)
			{
				foodManagerScriptChache = GameObject.Find("foodManager").GetComponent<foodManager>();
				if(foodManagerScriptChache == null)
				{
					Debug.Log("foodManagerが見つかりません。");
					Debug.Break();
				}
			}

			return foodManagerScriptChache;
		}
	}

	public static foodStockManager foodStockManagerScript
	{
		get
		{
			if(foodStockManagerScriptChache == null)
			{
				foodStockManagerScriptChache = GameObject.Find("foodStockManager").GetComponent<foodStockManager>();
				if(foodStockManagerScriptChache == null)
				{
					Debug.Log("foodStockManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return foodStockManagerScriptChache;
		}
	}

	public static cookPointManager cookPointManagerScript
	{
		get
		{
			if(cookPointManagerScriptChace == null)
			{
				cookPointManagerScriptChace = GameObject.Find("cookPointManager").GetComponent<cookPointManager>();
				if(cookPointManagerScriptChace == null)
				{
					Debug.Log("cookPointManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return cookPointManagerScriptChace;
		}
	}

	public static customerManager customerManagerScript
	{
		get
		{
			if(customerManagerScriptChache == null)
			{
				customerManagerScriptChache = GameObject.Find("customerManager").GetComponent<customerManager>();
				if(customerManagerScriptChache == null)
				{
					Debug.Log("customerManagerが見つかりません。");
					Debug.Break();
				}
			}

			return customerManagerScriptChache;
		}
	}

	public static eventDataManager eventDataManagerScript
	{
		get
		{
			if(eventDataManagerScriptChache == null)
			{
				eventDataManagerScriptChache = GameObject.Find("eventDataManager").GetComponent<eventDataManager>();
				if(eventDataManagerScriptChache == null)
				{
					Debug.Log("eventDataManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return eventDataManagerScriptChache;
		}
	}

	public static shopLvManager shopLvManagerScript
	{
		get
		{
			if(shopLvManagerChache == null)
			{
				shopLvManagerChache = GameObject.Find("shopLvManager").GetComponent<shopLvManager>();
				if(shopLvManagerChache == null)
				{
					Debug.Log("shopLvManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return shopLvManagerChache;
		}
	}

	public static Swipe swipeScript
	{
		get
		{
			if(SwipeScriptChache == null)
			{
				SwipeScriptChache =  GameObject.Find("InputManager").GetComponent<Swipe>();
				if(SwipeScriptChache == null)
				{
					Debug.Log("InputManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return SwipeScriptChache;
		}
	}
	
	public static fontManager fontManagerScript
	{
		get
		{
			if(fontScriptChache == null)
			{
				fontScriptChache = GameObject.Find("fontManager").GetComponent<fontManager>();
				if(fontScriptChache == null)
				{
					Debug.Log("fontManagerが見つかりません。");
					Debug.Break();
				}
			}

			return fontScriptChache;
		}
	}

	public static SoundManager soundManagerScript
	{
		get
		{
			if(soundScriptChache == null)
			{
				soundScriptChache = GameObject.Find("SoundManager").GetComponent<SoundManager>();
				if(soundScriptChache == null)
				{
					Debug.Log("SoundManagerが見つかりません。");
					Debug.Break();
				}
			}

			return soundScriptChache;
		}
	}

	public static effectManager effectManagerScript
	{
		get
		{
			if(effectScriptChache == null)
			{
				effectScriptChache = GameObject.Find("effectManager").GetComponent<effectManager>();
				if(effectScriptChache == null)
				{
					Debug.Log("effectManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return effectScriptChache;
		}
	}

	public static infomationManager infomationManagerScript
	{
		get
		{
			if(infomationManagerChache == null)
			{
				infomationManagerChache = GameObject.Find("infomationManager").GetComponent<infomationManager>();
				if(infomationManagerChache == null)
				{
					Debug.Log("infomationManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return infomationManagerChache;
		}
	}

	public static tutorialManager tutorialManagerScript
	{
		get
		{
			if(tutorialManagerChache == null)
			{
				tutorialManagerChache = GameObject.Find("tutorialManager").GetComponent<tutorialManager>();
				if(tutorialManagerChache == null)
				{
					Debug.Log("tutorialManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return tutorialManagerChache;
		}
	}

	public static weekManager weekManagerScript
	{
		get
		{
			if(weekManagerChache == null)
			{
				weekManagerChache = GameObject.Find("weekManager").GetComponent<weekManager>();
				if(weekManagerChache == null)
				{
					Debug.Log("weekManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return weekManagerChache;
		}
	}

	public static ExecManager weekExecManagerScript
	{
		get
		{
			if(weekExecManagerChache == null)
			{
				weekExecManagerChache = GameObject.Find("weekExecManager").GetComponent<ExecManager>();
				if(weekExecManagerChache == null)
				{
					Debug.Log("weekExecManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return weekExecManagerChache;
		}
	}

	public static TimeManager timeManagerScript
	{
		get
		{
			if(timeManagerChache == null)
			{
				timeManagerChache = GameObject.Find("TimeManager").GetComponent<TimeManager>();
				if(timeManagerChache == null)
				{
					Debug.Log("timeManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return timeManagerChache;
		}
	}

	public static ExecManager hpExecManagerScript
	{
		get
		{
			if(hpExecManagerChache == null)
			{
				hpExecManagerChache = GameObject.Find("hpExecManager").GetComponent<ExecManager>();
				if(hpExecManagerChache == null)
				{
					Debug.Log("hpExecManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return hpExecManagerChache;
		}
	}

		public static AdMobMediationController AdMobMediationControllerScript
	{
		get
		{
			if(AdMobMediationControllerChache == null)
			{
				AdMobMediationControllerChache = GameObject.Find("AdMobMediationController").GetComponent<AdMobMediationController>();
				if(AdMobMediationControllerChache == null)
				{
					Debug.Log("AdMobMediationControllerが見つかりません。");
					Debug.Break();
				}
			}
			
			return AdMobMediationControllerChache;
		}
	}

	public static localizeManager localizeManagerScript
	{
		get
		{
			if(localizeManagerChache == null)
			{
				localizeManagerChache = GameObject.Find("localizeManager").GetComponent<localizeManager>();
				if(localizeManagerChache == null)
				{
					Debug.Log("localizeManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return localizeManagerChache;
		}
	}
}
