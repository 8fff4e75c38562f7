/*
 * Fills the story list: on Start, each of the 14 eventList entries receives SetInfo with the main
 * story ID by message, so all 14 slots must be assigned. OnPrevSprite refreshes the zukan_bachan
 * entry.
 */
using UnityEngine;

public class storyZukan : MonoBehaviour {
	private const int eventMax = 14;
	public GameObject[] eventList = new GameObject[eventMax];

	// Use this for initialization
	void Start () {
		for (int i = 0; i < eventMax; ++i)
		{
			eventList[i].SendMessage("SetInfo", eventDataManager.mainStoryID);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	//押されてたら
	public void OnClick()
	{
	}

	public void OnSprite()
	{
	}

	public void OnPrevSprite()
	{
		GameObject bachan = GameObject.Find("zukan_bachan");
		bachan.GetComponent<zukanBachan>().OnSprite();
		bachan.GetComponent<zukanBachan>().SetNewMark();
	}

}
