/*
 * Fills and animates one customer's detail panel. SetDetail stores the id and pulls everything
 * else from the customer and food managers: name, description, wished-for dish, up to three
 * favourite foods, favourite-day colours, event rows, satisfaction gauge and reward icon. Update
 * then cycles the portrait through four frames and randomly switches between a front set and a
 * back set. OnEnable repeats SetDetail, so the panel refreshes whenever it is shown again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class zukanDetail : MonoBehaviour
{
	private const int favFoodMax = 3;
	private const int eventMax = 10;

	/// <summary>
	/// Stays -1 until SetDetail runs; OnEnable uses this to skip refreshing a panel that has no
	/// customer yet.
	/// </summary>
	private int customerID = -1;

	public Text  customerName;
	public Text  explain;
	public Image customerImage;

	public Text[]  favFoodText  = new Text[favFoodMax];
	public Image[] favFoodImage = new Image[favFoodMax];

	public Text[] favDay = new Text[weekManager.WEEK_DAY];
	public Image circle;
	public Text percent;
	public GameObject[] eventList = new GameObject[eventMax];

	[Multiline]
	public string needFoodSafixMessage = "が\\n食べてみたい";

	public Image needFoodBase;
	public Image needFoodImage;
	public Text needFoodText;

	private float animTime = 0.0f;
	private const float animTimeMax = 0.25f;
	private int   animIndex = 0;
	private bool isBack = false;
	private int faceIndex = 0;
	
	private float changeTime = 0.0f;
	private const float changeTimeMax = 2.5f;

	public GameObject tanzakuIcon;
	public GameObject tanzakuDetail;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Every 2.5 s there is a 49-in-100 chance of flipping between the front and back frame
		// sets, because Random.Range(0, 100) must return 51 to 99.
		changeTime += Time.deltaTime;
		if( changeTime >= changeTimeMax )
		{
			changeTime = 0.0f;
			if( Random.Range( 0, 100 ) > 50 )
			{
				isBack = isBack ? false:true;
			}
		}

		animTime += Time.deltaTime;
		if( animTime >= animTimeMax )
		{
			// The frame is animIndex plus 4 when facing back, so the front uses texture frames 0
			// to 3 and the back uses 4 to 7, each held for 0.25 s.
			faceIndex = 0;
			if( isBack ){ faceIndex += 4;}

			animTime = 0.0f;
			animIndex++;
			if( animIndex >= 4 ){ animIndex = 0; }
			Texture2D customerTexture = scriptManager.customerManagerScript.GetTexture( customerID, animIndex + faceIndex ); 
			customerImage.sprite = Sprite.Create( customerTexture, new Rect( 0, 0, 128, 128 ), new Vector2( 0, 1), 1.0f );
		}
	}

	public void SetDetail(int id)
	{
		customerID = id;
		
		Texture2D customerTexture = scriptManager.customerManagerScript.GetTexture( customerID, 0 ); 
		customerImage.sprite = Sprite.Create( customerTexture, new Rect( 0, 0, 128, 128 ), new Vector2( 0, 1), 1.0f );

		// All three wished-for elements start hidden and are shown only when GetNeedFood returns
		// an id other than -1.
		needFoodBase.enabled = false;
		needFoodText.enabled = false;
		needFoodImage.enabled = false;
		int needFoodID = scriptManager.customerManagerScript.GetNeedFood(customerID);
		if( needFoodID != -1 )
		{
			needFoodBase.enabled = true;
			needFoodText.enabled = true;
			needFoodImage.enabled = true;
			
			// Shows the food name in corner brackets, followed by the text returned from GetString
			// for the suffix field.
			needFoodText.text = ("「" + scriptManager.foodManagerScript.foodParam[needFoodID].name + "」\n" + scriptManager.localizeManagerScript.GetString( needFoodSafixMessage));
			Texture2D foodTexture = scriptManager.foodManagerScript.GetTexture( needFoodID );
			needFoodImage.sprite = Sprite.Create( foodTexture, new Rect( 0, 0, 128, 128 ), new Vector2( 0, 1), 1.0f );
		}

		for( int i = 0; i < favFoodMax; i++ )
		{
			int favFoodID = scriptManager.customerManagerScript.GetFavFood(customerID, i);
			// A slot of -1 hides that row's text and image; a filled slot shows the food's name
			// and texture.
			if( favFoodID != -1 )
			{
				favFoodText[i].text = scriptManager.foodManagerScript.foodParam[scriptManager.customerManagerScript.GetFavFood(customerID, i)].name;
				Texture2D foodTexture = scriptManager.foodManagerScript.GetTexture( favFoodID );
				favFoodImage[i].sprite = Sprite.Create( foodTexture, new Rect( 0, 0, 128, 128 ), new Vector2( 0, 1), 1.0f );
			}
			else
			{
				favFoodText[i].enabled = false;
				favFoodImage[i].enabled= false;
			}

		}
		customerName.text = scriptManager.customerManagerScript.GetName(customerID);
		explain.text = scriptManager.customerManagerScript.GetExplain(customerID);
		for( int i = 0; i < weekManager.WEEK_DAY; i++ )
		{
			// Days not marked in the customer's favDay array (indices 0 to 6) get the first
			// colour; favourite days get the second.
			if( !scriptManager.customerManagerScript.paramList[customerID].favDay[i] )
			{
				Color dispWord = new Color(0.69803923f,0.6431373f,0.5921569f);
				favDay[i].color = dispWord;
			}
			else
			{
				Color dispWord = new Color(0.7176471f,0.3254902f,0.22352941f);
				favDay[i].color = dispWord;
			}
		}


		for( int i = 0; i < eventMax; i++ )
		{
			eventList[i].SendMessage("SetInfo",id);
		}
		
		// The gauge fill is capped at 1 but the label is not: a satisfaction of 130 gives a full
		// circle and the text "130%".
		float per = scriptManager.customerManagerScript.GetSatisfaction(customerID) / 100.0f; 
		per = Mathf.Min(per, 1.0f);
		percent.text = scriptManager.customerManagerScript.GetSatisfaction(customerID).ToString() + "%";    
		circle.fillAmount = per;

		//tanzaku
		if( scriptManager.customerManagerScript.isClear(customerID) )
		{
			// The reward icon is visible only when isClear reports this customer.
			tanzakuIcon.SetActive(true);
		}
		else
		{
			tanzakuIcon.SetActive(false);
		}
	}

	public void showTanzaku()
	{
		// Places the reward card under the scene's Canvas, keeping its local layout
		// (worldPositionStays is false), and gives it this panel's customer id.
		GameObject tanzaku = Instantiate (this.tanzakuDetail);
		tanzaku.transform.SetParent (GameObject.Find("Canvas").transform, false);
		tanzaku.GetComponent<tanzakuDetail>().Init(customerID);
	}
	public void showTanzakuIcon()
	{
		tanzakuIcon.SetActive(true);
	}

	void OnEnable() {
		if( customerID == -1 )
		{
			return;
		}
		SetDetail(customerID);
	}
}
