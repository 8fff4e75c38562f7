/*
 * Sets up one story entry for a customer and talk index. A missing event hides the entry. An
 * opened event gets a titled, clickable button. Otherwise the button stays locked and shows the
 * required satisfaction and, if there is one, the food icon. Clicking starts the event and clears
 * its new mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class storyButton : MonoBehaviour
{
	private int customerIndex;
	public	int talkIndex;

	//スプライト
	public Text text;
	public Sprite OpenBG;
	public Sprite noOpenBG;
	public Image food;
	public Text satisfaction;
	public Text satisfactionTitle;
	public GameObject storyNewMark;

	private void Start ()
	{

	}

	private void Update(){}

	public void SetInfo( int customer ){
		//最初に読んでる段階で非表示設定になってないか？。なってたら表示しない。
		customerIndex	= customer;
		eventDataManager eventDataManager	= GameObject.Find( "eventDataManager" ).GetComponent<eventDataManager>();
		if ( eventDataManager.isEventExist( customerIndex, talkIndex ) )
		{
			//イベントが存在する場合
			if (food != null)
			{
				this.food.enabled = false;
				this.satisfaction.enabled = false;
				this.satisfactionTitle.enabled = false;
			}
			//開始済み
			if ( eventDataManager.isEventOpen( customerIndex, talkIndex ) )
			{
				GetComponent<Button>().interactable	= true;
				//背景の変更
				if ( OpenBG ) {
					this.GetComponent<Image>().sprite = this.OpenBG;
				}
				this.text.enabled = true;	//タイトルを表示
				text.text					= eventDataManager.GetTitle( customerIndex, talkIndex );
			}
			//開始していない
			else
			{
				GetComponent<Button>().interactable	= false;
				//背景の変更
				if (this.food != null)
				{
					this.GetComponent<Image>().sprite = this.noOpenBG;
					this.text.enabled = false;	//タイトルを表示しない
					this.satisfactionTitle.enabled = true;
					this.satisfaction.enabled = true;
					this.satisfaction.text = scriptManager.customerManagerScript.GetEventSatisfaction(customerIndex, talkIndex).ToString();
					// A food ID of -1 means there is no food, so the icon stays hidden from the
					// step above.
					if (scriptManager.customerManagerScript.GetEventFoodID(customerIndex, talkIndex) != -1)
					{
						this.food.enabled = true;
						Texture2D texture = scriptManager.foodManagerScript.GetTexture(scriptManager.customerManagerScript.GetEventFoodID(customerIndex, talkIndex));
						// Cuts a 128 by 128 pixel region from the texture's origin, with the pivot
						// at the top left and one pixel per unit.
						this.food.sprite = Sprite.Create(texture, new Rect(0, 0, 128, 128), new Vector2(0, 1), 1f);
					}
				}
			}
		}
		//イベントが存在しない場合
		else
		{
			this.gameObject.SetActive( false );
		}

		// This runs even for a missing event, whose object has just been deactivated.
		storyNewMark.SetActive( scriptManager.eventDataManagerScript.isNew( customerIndex, talkIndex ) );
	}

	public void OnClick()
	{
		//ボタン音を鳴らす
		scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_OK );

		eventDataManager eventDataManager	= GameObject.Find( "eventDataManager" ).GetComponent<eventDataManager>();
		eventDataManager.StartEvent( customerIndex, talkIndex );

		//Newマークを削除
		scriptManager.eventDataManagerScript.deleteNew( customerIndex, talkIndex );
		// The mark is re-queried after deleteNew instead of being cleared directly, so it reflects
		// what the data manager reports.
		storyNewMark.SetActive( scriptManager.eventDataManagerScript.isNew( customerIndex, talkIndex ) );
	}
}
