/*
 * Drives one customer card in the collection grid. Init runs on every enable and reads whether the
 * customer is unlocked. An unlocked card gets its name, an eating-animation frame, its first
 * favourite food, a satisfaction gauge and a new-content mark; a locked card is greyed and shows
 * "???". Customers 0 and 1 use a text-only layout and open no detail panel. Clicking any other
 * unlocked card opens the detail panel and clears the customer's new flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class zukan_customer : MonoBehaviour
{
	public int   customerID;
	public Text  nameText;
	public Image image;
	public Text  percent;
	public Text  infoText;
	public Image foodImage;
	public Image circle;
	public GameObject newMark;
	public GameObject zukanDetail;
	private const int    eatAnimTop = 8;
	private       int    animIndex  = 0;
	private const int    animMax    = 10;
	private       float  animTime   = 0.0f;
	private const float  animChangeTime = 0.15f;
	private       bool   isOpen = false;
	/// <summary>
	/// These offsets are added to eatAnimTop (8), so the eating loop shows frames 8 to 13 and ends
	/// by alternating 12 and 13 three times.
	/// </summary>
	private       int[]  animPattern = new int[] {0,1,2,3,4,5,4,5,4,5};

	void Start ()
	{
	}
	
	public void Init()
	{
		isOpen = scriptManager.customerManagerScript.isOpen(customerID);
		// These two ids return early, so they get no new mark, food image or gauge setup.
		if( customerID == 0 || customerID == 1 )
		{
			//ショートカット名前を色無しで
			image.color    = new Color( 1, 1, 1 );
			infoText.enabled = true;
			infoText.text = scriptManager.customerManagerScript.GetExplain(customerID);
			foodImage.color = new Color( 1, 1, 1, 1 );
			nameText.text   = scriptManager.customerManagerScript.GetName( customerID );
			if( !isOpen )
			{
				//未解放
				image.color = new Color( 0.2f, 0.2f, 0.2f );
				nameText.text   = "???";
				infoText.enabled = false;
				foodImage.color = new Color( 0, 0, 0, 0 );
			}
			return;
		}
		SetCharaNewMark();

		// A random start index keeps cards from animating in step.
		animIndex = Random.Range(0,animMax);
		Texture2D customerTexture = scriptManager.customerManagerScript.GetTexture( customerID, eatAnimTop + animPattern[animIndex] ); 
		image.sprite = Sprite.Create( customerTexture, new Rect( 0, 0, 128, 128 ), new Vector2( 0, 1), 1.0f );
		nameText.text = scriptManager.customerManagerScript.GetName( customerID );
		// Falls back to food id 0 when the first favourite slot is -1.
		int setFoodID = 0;
		if( scriptManager.customerManagerScript.GetFavFood(customerID,0) != -1 )
		{
			setFoodID = scriptManager.customerManagerScript.GetFavFood(customerID, 0);
		}

		Texture2D foodTexture = scriptManager.foodManagerScript.GetTexture( setFoodID ); 
		foodImage.sprite = Sprite.Create( foodTexture, new Rect( 0, 0, 128, 128 ), new Vector2( 0, 1), 1.0f );

		//好感度処理
		float per = scriptManager.customerManagerScript.GetSatisfaction(customerID) / 100.0f; 
		// The fill is capped at 1 while the label shows the raw value, for example "130%".
		per = Mathf.Min(per, 1.0f);
		percent.text = scriptManager.customerManagerScript.GetSatisfaction(customerID).ToString() + "%";    
		circle.fillAmount = per;

		GameObject infoButton = null;
		Transform infoButtonTransform = transform.Find("infoButton");
		if( infoButtonTransform != null )
		{
			infoButton = infoButtonTransform.gameObject;
		}
		if( infoButton != null )
		{
			infoButton.GetComponent<Button>().interactable = true;
		}

		image.color    = new Color( 1, 1, 1 );
		foodImage.color = new Color( 1, 1, 1, 1 );
		if( !isOpen )
		{
			//未解放
			foodImage.color = new Color( 0, 0, 0, 0 );
			image.color = new Color( 0.2f, 0.2f, 0.2f );
			nameText.text   = "???";
			if( infoButton != null )
			{
				infoButton.GetComponent<Button>().interactable = false;
			}

		}

	}
	public void SetCharaNewMark(  )
	{
		bool isNewEvent = false;
		// Scans event indices 0 to 9 and stops at the first event marked new.
		for( int i = 0; i < customerManager.EVENTMAX; i++)
		{
			if( scriptManager.eventDataManagerScript.isNew( customerID, i ) )
			{
				isNewEvent = scriptManager.eventDataManagerScript.isNew( customerID, i );
				break;
			}
		}
		if( isNewEvent   || scriptManager.customerManagerScript.isNew( customerID ) )
		{
			newMark.SetActive( true );
		}
		else
		{
			newMark.SetActive( false );
		}
	}

	// Update is called once per frame
	void Update ()
	{
		animTime += Time.deltaTime;
		// Locked cards never animate; unlocked ones, including ids 0 and 1, step one pattern entry
		// every 0.15 s and wrap after ten.
		if( isOpen &&  animTime >= animChangeTime ) //処理待機時間
		{
			animTime = 0.0f;
			animIndex++;
			if( animIndex >= animMax )
			{
				animIndex = 0;
			}
			Texture2D customerTexture = scriptManager.customerManagerScript.GetTexture( customerID, eatAnimTop + animPattern[animIndex] ); 
			image.sprite = Sprite.Create( customerTexture, new Rect( 0, 0, 128, 128 ), new Vector2( 0, 1), 1.0f );
		}
	}

	public void OnClick()
	{
		if( !isOpen )
		{
			return;
		}
		if( customerID == 0 || customerID == 1 )
		{
			return;
		}
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		GameObject obj = Instantiate (this.zukanDetail);
		GameObject canvas = GameObject.Find ("Canvas");
		// Assigning parent directly keeps the panel's world position from instantiation.
		obj.transform.parent = canvas.transform;
		obj.SendMessage("SetDetail",customerID);
		// Clears the customer's new flag after the panel is filled, then recomputes the mark,
		// since new events can still keep it on.
		scriptManager.customerManagerScript.deleteNew( customerID );
		SetCharaNewMark();
	}

	void OnEnable()
	{
		Init();
	}
}
