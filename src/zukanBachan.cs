/*
 * Entry button for the main story. Start and OnEnable refresh a new mark, which is lit when any of
 * the first 14 main-story events is new. A click opens storyDetail under Canvas.
 */
using UnityEngine;

public class zukanBachan : MonoBehaviour {
	public	GameObject	storyDetail;
	public	GameObject	bachan;
	public	GameObject jichan;
	public	GameObject newMark;

	// Use this for initialization
	void Start ()
	{
		OnSprite();
		SetNewMark();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	//押されてたら
	public void OnClick()
	{
		scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_OK );
		GameObject story = Instantiate(storyDetail);
		GameObject parent = GameObject.Find("Canvas");
		// Assigning transform.parent keeps the world position, unlike SetParent with false as used
		// for the level-up info.
		story.transform.parent = parent.transform;
	}

	//Newマークがついているかどうかをセットする
	public void SetNewMark()
	{
		bool isNew = false;
		for ( int i = 0; i < 14; i++ )
		{
			if ( scriptManager.eventDataManagerScript.isNew( eventDataManager.mainStoryID, i ) )
			{
				isNew	= scriptManager.eventDataManagerScript.isNew(eventDataManager.mainStoryID, i);
				break;
			}
		}

		newMark.SetActive( isNew );
	}

	public void OnSprite()
	{
	}
	
	public void OnEnable()
	{
		SetNewMark();
	}
}
