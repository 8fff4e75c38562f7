/*
 * A static service locator. Each property finds a manager component by its GameObject's name on
 * first use, caches it in a static field and returns the cached copy afterwards. The caches are
 * shared by every caller and outlive scene loads. Because Unity's == null is true for destroyed
 * components, a cache left from an unloaded scene counts as empty, and the next access looks the
 * object up again.
 */
using UnityEngine;

public class scriptManager : MonoBehaviour {

	/// <summary>
	/// One static cache per property, null until that property is first read; after that, an access
	/// costs only this null check.
	/// </summary>
	private static gameManager gameManagerScriptCache = null;
	private static buildManager buildManagerScriptCache = null;
	private static foodManager foodManagerScriptCache = null;
	private static foodStockManager foodStockManagerScriptCache = null;
	private static cookPointManager cookPointManagerScriptCache = null;
	private static customerManager customerManagerScriptCache = null;
	private static eventDataManager eventDataManagerScriptCache = null;
	private static shopLvManager shopLvManagerCache = null;
    private static Swipe SwipeScriptCache = null;
	private static fontManager fontScriptCache = null;
	private static SoundManager soundScriptCache = null;
	private static effectManager effectScriptCache = null;
	private static infomationManager infomationManagerCache = null;
	private static tutorialManager tutorialManagerCache = null;
	private static weekManager weekManagerCache = null;
	/// <summary>
	/// weekExecManagerCache and hpExecManagerCache both hold an ExecManager; only the object name
	/// searched keeps them apart.
	/// </summary>
	private static ExecManager weekExecManagerCache = null;
	private static TimeManager timeManagerCache = null;
	private static ExecManager hpExecManagerCache = null;
	private static AdMobMediationController AdMobMediationControllerCache = null;
	private static localizeManager localizeManagerCache = null;

	public static gameManager gameManagerScript
	{
		get
		{
			if(gameManagerScriptCache == null)
			{
				// GameObject.Find matches the exact name of an active object, so renaming the
				// object in the scene changes which component this returns.
				gameManagerScriptCache =  GameObject.Find("gameManager").GetComponent<gameManager>();
				// If the object exists but has no such component, GetComponent returns null. The
				// message is logged, Debug.Break pauses play in the editor, null is returned, and
				// the lookup is tried again on the next access.
				if(gameManagerScriptCache == null)
				{
					Debug.Log("gameManagerが見つかりません。");
					Debug.Break();
				}
			}

			return gameManagerScriptCache;
		}
	}

	public static buildManager buildManagerScript
	{
		get
		{
			if(buildManagerScriptCache == null)
			{
				buildManagerScriptCache = GameObject.Find("buildManager").GetComponent<buildManager>();
				if(buildManagerScriptCache == null)
				{
					Debug.Log("buildManagerが見つかりません。");
					Debug.Break();
				}
			}

			return buildManagerScriptCache;
		}
	}

	public static foodManager foodManagerScript
	{
		get
		{
			if(foodManagerScriptCache == null)
			{
				foodManagerScriptCache = GameObject.Find("foodManager").GetComponent<foodManager>();
				if(foodManagerScriptCache == null)
				{
					Debug.Log("foodManagerが見つかりません。");
					Debug.Break();
				}
			}

			return foodManagerScriptCache;
		}
	}

	public static foodStockManager foodStockManagerScript
	{
		get
		{
			if(foodStockManagerScriptCache == null)
			{
				foodStockManagerScriptCache = GameObject.Find("foodStockManager").GetComponent<foodStockManager>();
				if(foodStockManagerScriptCache == null)
				{
					Debug.Log("foodStockManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return foodStockManagerScriptCache;
		}
	}

	public static cookPointManager cookPointManagerScript
	{
		get
		{
			if(cookPointManagerScriptCache == null)
			{
				cookPointManagerScriptCache = GameObject.Find("cookPointManager").GetComponent<cookPointManager>();
				if(cookPointManagerScriptCache == null)
				{
					Debug.Log("cookPointManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return cookPointManagerScriptCache;
		}
	}

	public static customerManager customerManagerScript
	{
		get
		{
			if(customerManagerScriptCache == null)
			{
				customerManagerScriptCache = GameObject.Find("customerManager").GetComponent<customerManager>();
				if(customerManagerScriptCache == null)
				{
					Debug.Log("customerManagerが見つかりません。");
					Debug.Break();
				}
			}

			return customerManagerScriptCache;
		}
	}

	public static eventDataManager eventDataManagerScript
	{
		get
		{
			if(eventDataManagerScriptCache == null)
			{
				eventDataManagerScriptCache = GameObject.Find("eventDataManager").GetComponent<eventDataManager>();
				if(eventDataManagerScriptCache == null)
				{
					Debug.Log("eventDataManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return eventDataManagerScriptCache;
		}
	}

	public static shopLvManager shopLvManagerScript
	{
		get
		{
			if(shopLvManagerCache == null)
			{
				shopLvManagerCache = GameObject.Find("shopLvManager").GetComponent<shopLvManager>();
				if(shopLvManagerCache == null)
				{
					Debug.Log("shopLvManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return shopLvManagerCache;
		}
	}

	public static Swipe swipeScript
	{
		get
		{
			if(SwipeScriptCache == null)
			{
				// The Swipe component is looked up on the object named InputManager, so here the
				// name searched differs from the type returned.
				SwipeScriptCache =  GameObject.Find("InputManager").GetComponent<Swipe>();
				if(SwipeScriptCache == null)
				{
					Debug.Log("InputManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return SwipeScriptCache;
		}
	}
	
	public static fontManager fontManagerScript
	{
		get
		{
			if(fontScriptCache == null)
			{
				fontScriptCache = GameObject.Find("fontManager").GetComponent<fontManager>();
				if(fontScriptCache == null)
				{
					Debug.Log("fontManagerが見つかりません。");
					Debug.Break();
				}
			}

			return fontScriptCache;
		}
	}

	public static SoundManager soundManagerScript
	{
		get
		{
			if(soundScriptCache == null)
			{
				// The object name searched is case-sensitive and must be exactly SoundManager.
				soundScriptCache = GameObject.Find("SoundManager").GetComponent<SoundManager>();
				if(soundScriptCache == null)
				{
					Debug.Log("SoundManagerが見つかりません。");
					Debug.Break();
				}
			}

			return soundScriptCache;
		}
	}

	public static effectManager effectManagerScript
	{
		get
		{
			if(effectScriptCache == null)
			{
				effectScriptCache = GameObject.Find("effectManager").GetComponent<effectManager>();
				if(effectScriptCache == null)
				{
					Debug.Log("effectManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return effectScriptCache;
		}
	}

	public static infomationManager infomationManagerScript
	{
		get
		{
			if(infomationManagerCache == null)
			{
				infomationManagerCache = GameObject.Find("infomationManager").GetComponent<infomationManager>();
				if(infomationManagerCache == null)
				{
					Debug.Log("infomationManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return infomationManagerCache;
		}
	}

	public static tutorialManager tutorialManagerScript
	{
		get
		{
			if(tutorialManagerCache == null)
			{
				tutorialManagerCache = GameObject.Find("tutorialManager").GetComponent<tutorialManager>();
				if(tutorialManagerCache == null)
				{
					Debug.Log("tutorialManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return tutorialManagerCache;
		}
	}

	public static weekManager weekManagerScript
	{
		get
		{
			if(weekManagerCache == null)
			{
				weekManagerCache = GameObject.Find("weekManager").GetComponent<weekManager>();
				if(weekManagerCache == null)
				{
					Debug.Log("weekManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return weekManagerCache;
		}
	}

	public static ExecManager weekExecManagerScript
	{
		get
		{
			if(weekExecManagerCache == null)
			{
				// Searches the object named weekExecManager; hpExecManagerScript uses the same
				// type on a different object.
				weekExecManagerCache = GameObject.Find("weekExecManager").GetComponent<ExecManager>();
				if(weekExecManagerCache == null)
				{
					Debug.Log("weekExecManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return weekExecManagerCache;
		}
	}

	public static TimeManager timeManagerScript
	{
		get
		{
			if(timeManagerCache == null)
			{
				// The object searched is the capitalized TimeManager, while the log message uses
				// the lower-case name.
				timeManagerCache = GameObject.Find("TimeManager").GetComponent<TimeManager>();
				if(timeManagerCache == null)
				{
					Debug.Log("timeManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return timeManagerCache;
		}
	}

	public static ExecManager hpExecManagerScript
	{
		get
		{
			if(hpExecManagerCache == null)
			{
				hpExecManagerCache = GameObject.Find("hpExecManager").GetComponent<ExecManager>();
				if(hpExecManagerCache == null)
				{
					Debug.Log("hpExecManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return hpExecManagerCache;
		}
	}

		public static AdMobMediationController AdMobMediationControllerScript
	{
		get
		{
			if(AdMobMediationControllerCache == null)
			{
				// Same pattern: the component must sit on an object with exactly the same name as
				// its type.
				AdMobMediationControllerCache = GameObject.Find("AdMobMediationController").GetComponent<AdMobMediationController>();
				if(AdMobMediationControllerCache == null)
				{
					Debug.Log("AdMobMediationControllerが見つかりません。");
					Debug.Break();
				}
			}
			
			return AdMobMediationControllerCache;
		}
	}

	public static localizeManager localizeManagerScript
	{
		get
		{
			if(localizeManagerCache == null)
			{
				// localizeManager calls DontDestroyOnLoad in Awake, so once found, this cached
				// reference stays valid across scene loads.
				localizeManagerCache = GameObject.Find("localizeManager").GetComponent<localizeManager>();
				if(localizeManagerCache == null)
				{
					Debug.Log("localizeManagerが見つかりません。");
					Debug.Break();
				}
			}
			
			return localizeManagerCache;
		}
	}
}
