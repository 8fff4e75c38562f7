/*
 * Shows popup notices on the UI canvas. Four kinds of notice (level-up, added food, event and new
 * customer) are queued by the Entry methods and drained by Update one at a time per kind. Priority
 * is strict: a lower kind only advances while every higher queue is empty. Each queue has its own
 * countdown, so the first item appears about 1 s after it is queued and later ones follow 2.5 s
 * apart. The Create methods bypass the queues and show their notice at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class infomationManager : MonoBehaviour {

	public GameObject levelUpWindow;
	private float levelInfoWaitTime = 0;
	/// <summary>
	/// Pending IDs for level-up notices; this is the highest-priority queue, and while it holds
	/// anything the other three queues neither pop nor count down.
	/// </summary>
	public List<int> levelUpList = new List<int>();

	public GameObject addFoodWindow;
	private float foodInfoWaitTime = 0;
	public List<int> addFoodList = new List<int>();

	public GameObject addEventWindow;
	private float eventInfoWaitTime = 0;
	/// <summary>
	/// addEventList and addEventID are parallel lists: index i of each belongs to the same event,
	/// and entries are always added and removed together.
	/// </summary>
	public List<int> addEventList = new List<int>();
	public List<int> addEventID = new List<int>();

	public GameObject NewCutomerWindow;
	private float newCutomerInfoWaitTime = 0;
	public List<int> newCutomerList = new List<int>();

	public GameObject noMoneyInfo;
	public GameObject noLifeInfo;
	public GameObject noSpaceInfo;
	public GameObject errorInfo;

	private const float startX = 590;
	private const float startY = 205;
	/// <summary>
	/// Gap in seconds between two notices of the same kind; the countdown restarts at this value
	/// after each notice is shown.
	/// </summary>
	private float waitTimeStart = 2.5f;

	// Use this for initialization
	void Start () {
	
		// Clearing in Start drops any entries set in the inspector before play begins.
		addFoodList.Clear();
		levelUpList.Clear();
		addEventList.Clear();
		addEventID.Clear();
		newCutomerList.Clear();
	}
	
	// Update is called once per frame
	void Update () {

		// While any window is open, no countdown advances, so queued notices wait and keep the
		// delay they had left.
		if(gameManager.windowOpen > 0)
		{
			return;
		}

		if(levelUpList.Count != 0)
		{
			levelInfoWaitTime -= Time.deltaTime;

			if(levelInfoWaitTime < 0)
			{
				AddLevelUpInfo(levelUpList[0]);
				levelUpList.RemoveAt(0);
				levelInfoWaitTime = waitTimeStart;
			}
		}

		// Example: two level-ups and one food are queued together. The level-ups show at about 1 s
		// and 3.5 s. The food timer, set to 1.0 when it was queued, does not move until the
		// level-up list empties, so the food notice shows about 1 s after the second level-up.
		if(addFoodList.Count != 0 && levelUpList.Count == 0)
		{
			foodInfoWaitTime -= Time.deltaTime;

			if(foodInfoWaitTime < 0)
			{
				AddFoodInfo(addFoodList[0]);
				addFoodList.RemoveAt(0);
				foodInfoWaitTime = waitTimeStart;
			}
		}

		if(addEventList.Count != 0 && levelUpList.Count == 0 && addFoodList.Count == 0 )
		{
			eventInfoWaitTime -= Time.deltaTime;
			
			if(eventInfoWaitTime < 0)
			{
				AddEventInfo(addEventList[0], addEventID[0]);
				addEventList.RemoveAt(0);
				addEventID.RemoveAt(0);
				eventInfoWaitTime = waitTimeStart;
			}
		}

		if(newCutomerList.Count != 0 && levelUpList.Count == 0 && addFoodList.Count == 0 && addEventList.Count == 0)
		{
			newCutomerInfoWaitTime -= Time.deltaTime;
			
			if(newCutomerInfoWaitTime < 0)
			{
				NewCustomerInfo(newCutomerList[0]);
				newCutomerList.RemoveAt(0);
				newCutomerInfoWaitTime = waitTimeStart;
			}
		}
	}

	/// <summary>
	/// The timer is reset to 1 s only when the queue is empty; adding to a non-empty queue leaves
	/// its running countdown alone.
	/// </summary>
	public void EntryEventInfo(int customerID, int eventIndex)
	{
		if(addEventList.Count == 0)
		{
			eventInfoWaitTime = 1.0f;
		}

		addEventList.Add(customerID);
		addEventID.Add(eventIndex);
	}

	public void AddEventInfo(int customerID, int eventID)
	{
		// Each kind has its own fixed canvas-local position at x 590: level-up at y 306, food at
		// 90, and event and new-customer both at -127.
		Vector3 localPos = new Vector3(startX, -127, 0);
		
		GameObject canvas = GameObject.Find("Canvas");
		GameObject effect = Instantiate(addEventWindow);
		// Passing false to SetParent keeps the prefab's local layout, so the localPosition set
		// next is relative to the canvas.
		effect.transform.SetParent(canvas.transform, false);
		effect.transform.localPosition = localPos;	
		// Unlike the other kinds, which pass one value through SendMessage, the event notice calls
		// eventInfomation.SetInfo directly with both values.
		effect.GetComponent<eventInfomation>().SetInfo(customerID, eventID);
	}

	public void EntryNewCutomerInfo(int customerID)
	{
		if(newCutomerList.Count == 0)
		{
			newCutomerInfoWaitTime = 1.0f;
		}

		newCutomerList.Add(customerID);
	}

	public void NewCustomerInfo(int customerID)
	{
		Vector3 localPos = new Vector3(startX, -127, 0);
		
		GameObject canvas = GameObject.Find("Canvas");
		GameObject effect = Instantiate(NewCutomerWindow);
		effect.transform.SetParent(canvas.transform, false);
		effect.transform.localPosition = localPos;	
		effect.SendMessage("SetInfo", customerID);
	}

	public void EntryLevelUpInfo(int foodID)
	{
		if(levelUpList.Count == 0)
		{
			levelInfoWaitTime = 1.0f;
		}

		levelUpList.Add(foodID);
	}

	public void AddLevelUpInfo(int foodID)
	{
		Vector3 localPos = new Vector3(startX, 306, 0);
		
		GameObject canvas = GameObject.Find("Canvas");
		GameObject effect = Instantiate(levelUpWindow);
		effect.transform.SetParent(canvas.transform, false);
		effect.transform.localPosition = localPos;	
		effect.SendMessage("SetInfo", foodID);
	}

	public void EntryAddFoodInfo(int foodID)
	{
		if(addFoodList.Count == 0)
		{
			foodInfoWaitTime = 1.0f;
		}

		addFoodList.Add(foodID);
	}

	void AddFoodInfo(int foodID)
	{
		Vector3 localPos = new Vector3(startX, 90, 0);
		
		GameObject canvas = GameObject.Find("Canvas");
		GameObject effect = Instantiate(addFoodWindow);	
		effect.transform.SetParent(canvas.transform, false);
		effect.transform.localPosition = localPos;	
		effect.SendMessage("SetInfo", foodID);
	}

	/// <summary>
	/// The Create methods are not queued or delayed and do not check gameManager.windowOpen; the
	/// notice keeps the position stored in its prefab.
	/// </summary>
	public void CreateNoSpaceInfo()
	{
		GameObject canvas = GameObject.Find("Canvas");
		GameObject effect = Instantiate(noSpaceInfo);	
		effect.transform.SetParent(canvas.transform, false);
	}

	public void CreateNoMoneyInfo()
	{
		GameObject canvas = GameObject.Find("Canvas");
		GameObject effect = Instantiate(noMoneyInfo);	
		effect.transform.SetParent(canvas.transform, false);
	}

	public void CreateNoLifeInfo()
	{
		GameObject canvas = GameObject.Find("Canvas");
		GameObject effect = Instantiate(noLifeInfo);	
		effect.transform.SetParent(canvas.transform, false);
	}

	public void CreateErrorInfo(string msg)
	{
		GameObject canvas = GameObject.Find("Canvas");
		GameObject effect = Instantiate(errorInfo);	
		// The message text is set on the copy before it is moved under the canvas.
		effect.GetComponent<infomation>().SetText(msg);
		effect.transform.SetParent(canvas.transform, false);
	}
}
