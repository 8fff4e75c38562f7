/*
 * Runs the first-play tutorial as a numbered state machine over an overlay made of a background, a
 * speech bubble, text and two touchStop images. Update advances the states that wait for a tap, a
 * timer or one of the static flags. TapButton advances states 2, 3, 4, 7, 9, 10 and 11, which
 * Update's switch has no case for, so each step is moved by only one of them. Finishing stores
 * Help = 1, and on later runs Start then removes the overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorialManager : MonoBehaviour
{
	/// <summary>
	/// Seconds the intro stays up before it fades on its own; a tap skips the wait.
	/// </summary>
	public			float	bgOldFadeOutTime	= 10f;					//初期画面のフェードアウト時間

	public	Image	bg;													//背景画像
	public	Image	hukidashi;											//ふきだし
	public	Image	touchStop;
	public	Image	touchStop2;
	public	Text	text;												//チュートリアルテキスト
	public	Image	bgOld;												//前背景
	public	Text	textOld;											//前テキスト
	public	Image	textBoard;											//前背景
	
	private	float	bgOldFadeOutCount;									//初期画面のフェードアウトカウント
	/// <summary>
	/// Public static signals that Update reads to leave states 1, 5 and 8. This class never sets
	/// them.
	/// </summary>
	public	static	bool			isFoodComp		= false;			//料理が完成したかどうか
	public	static	bool			isEatWeight		= false;			//テーブルに料理が運び込まれたかどうか
	public	static	bool			isSitWait		= false;			//お客さんが着席して配膳待ち状態になったかどうか

	/// <summary>
	/// tutorialText needs at least ten entries, bgSprite five and hukidashiSprite five, because
	/// indexes up to 9, 4 and 4 are read.
	/// </summary>
	public Sprite[]	bgSprite;											//背景素材
	public Sprite[]	hukidashiSprite;									//ふきだし素材
	[TextArea(1,4)]
	public string[]	tutorialText;										//表示するテキストの素材
	public GameObject foodWindow;										//料理メニューウインドウ

	public enum PROGRESS
	{
		START		= 0,
		CUSTOMER	= 1,
		DOING		= 2,
		NONE		= 3,
	}
	public	PROGRESS		progress		= PROGRESS.NONE;
	/// <summary>
	/// -2 and -1 are the intro wait and fade, 0 to 12 are the tutorial steps, and 13 is the idle
	/// end. 100 is the skip value, which no case handles.
	/// </summary>
	public	int				state			= -2;


	// Use this for initialization
	void	Start ()
	{
		if ( PlayerPrefs.GetInt( "Help" ) == 1 )
		{
			progress	= tutorialManager.PROGRESS.NONE;
			Destroy( this.bg.gameObject );
			Destroy( this.hukidashi.gameObject );
			Destroy( this.text.gameObject );
			Destroy( this.touchStop.gameObject );
			Destroy( this.touchStop2.gameObject );
			Destroy( this.textOld.gameObject );
			Destroy( this.textBoard.gameObject );
			Destroy( this.bgOld.gameObject );

			// No switch case matches 100, so neither Update nor TapButton does anything
			// afterwards.
			state		= 100;
		}
	}
	
	// Update is called once per frame
	void	Update ()
	{
		switch ( state )
		{
		case -2:
			// While HelpManager exists, the intro timer does not advance.
			if ( GameObject.Find( "HelpManager" ) != null )
			{
				return;
			}
			else
			{
				if ( Input.GetMouseButtonDown(0) )
				{
					// A tap fills the count, so the check below passes in the same frame.
					bgOldFadeOutCount	= bgOldFadeOutTime;
				}

				// The check runs before the add, so with the default 10 seconds the state moves on
				// the frame after the count reaches 10.
				if ( bgOldFadeOutCount >= bgOldFadeOutTime )
				{
					state++;
				}

				bgOldFadeOutCount += Time.deltaTime;
			}

			break;
		case -1:
			{
				Color color		= this.bgOld.color;
				// Alpha drops by 0.25 per second, so from full opacity the fade lasts four
				// seconds. All three elements take bgOld's whole color, not just its alpha.
				color.a		-= 0.25f * Time.deltaTime;
				this.bgOld.color		= color;
				this.textOld.color	= color;
				this.textBoard.color		= color;
				if ( color.a <= 0f )
				{
					Destroy( this.textOld.gameObject );
					Destroy( this.textBoard.gameObject );
					Destroy( this.bgOld.gameObject );
					// The old intro elements are destroyed here, so the normal finish in state 12
					// only removes the remaining overlay.
					state++;
				}
			}
			break;
		case 0:
			if ( GameObject.Find( "HelpManager" ) != null )
			{
				return;
			}
			else
			{
				if ( Input.GetMouseButtonDown(0) )
				{
					scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_OK );
					state++;

					this.bg.gameObject.SetActive( false );
					this.hukidashi.gameObject.SetActive( false );

					// CUSTOMER is read back through GetProgress, and the overlay stays hidden
					// until state 1 sees a seated customer.
					progress	= tutorialManager.PROGRESS.CUSTOMER;
				}
			}

			break;
		case 1:
			// Entering step 2 shows the first text, marks progress as DOING and starts tutorial
			// effect 2.
			if ( isSitWait )
			{
				progress	= tutorialManager.PROGRESS.DOING;

				state++;
				this.bg.sprite	= bgSprite[0];
				this.hukidashi.sprite	= hukidashiSprite[0];
				this.hukidashi.SetNativeSize();
				this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[0] );

				this.bg.gameObject.SetActive( true );
				this.hukidashi.gameObject.SetActive( true );
				scriptManager.effectManagerScript.EntryTutorialEffect( 2 );
				this.touchStop.transform.position	= new Vector2( 138f, 0f );
				this.touchStop2.transform.position	= new Vector2( 0f, 359f );
			}

			break;
		case 5:
			if ( isFoodComp )
			{
				state++;
				this.hukidashi.gameObject.SetActive( true );
				this.bg.gameObject.SetActive( true );
				touchStop.transform.position	= new Vector2( 0f, 0f );
				touchStop2.transform.position	= new Vector2( 0f, 0f );
			}
			
			break;
		case 6:
			if ( Input.GetMouseButtonDown(0) )
			{
				scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_OK );
				state++;

				this.bg.gameObject.SetActive( false );
				this.hukidashi.transform.position	= new Vector2( 67f, 280f );
				this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[4] );
				scriptManager.effectManagerScript.EntryTutorialEffect( 6 );
				// Needs an object named customer(Clone) with a baseCustomer component to exist at
				// this moment.
				GameObject.Find( "customer(Clone)" ).GetComponent< baseCustomer >().QuickOrder();
				touchStop.transform.position	= new Vector2( 0f, 876f );
				touchStop2.transform.position	= new Vector2( 0f, -528f );
			}

			break;
		// Reached after TapButton's state 7; the bubble moves back to the position state 6 gave
		// it.
		case 8:
			if ( isEatWeight )
			{
				this.hukidashi.transform.position	= new Vector2( 67f, 280f );
				state++;
				this.hukidashi.gameObject.SetActive( true );
				this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[6] );
				scriptManager.effectManagerScript.EntryTutorialEffect( 7 );
			}

			break;
		case 12:
			if ( Input.GetMouseButtonDown(0) )
			{
				// START and Help are both written as 1, but Start checks only Help to skip the
				// tutorial next time.
				PlayerPrefs.SetInt( "START", 1 );	//ルールおっけー
				scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_OK );
				state++;

				progress	= tutorialManager.PROGRESS.NONE;
				Destroy( this.bg.gameObject );
				Destroy( this.hukidashi.gameObject );
				Destroy( this.text.gameObject );
				Destroy( this.touchStop.gameObject );
				Destroy( this.touchStop2.gameObject );
				PlayerPrefs.SetInt( "Help", 1 );
			}
		
			break;
		// Terminal state after the finish; nothing advances it.
		case 13:

			break;
		}
	}

	/// <summary>
	/// Advances the tap-driven steps. Calls in any other state are ignored, so a tap before the
	/// tutorial reaches one of these steps has no effect.
	/// </summary>
	public	void	TapButton()
	{
		switch ( state )
		{
		case 2:
			state++;
			this.bg.sprite	= bgSprite[1];
			this.bg.SetNativeSize();
			this.hukidashi.sprite	= hukidashiSprite[1];
			this.hukidashi.SetNativeSize();
			this.hukidashi.transform.position	= new Vector2( 28f, -96f );
			this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[1] );
			this.text.transform.localPosition	= new Vector2( 0f, 0f );
			scriptManager.effectManagerScript.EntryTutorialEffect( 3 );
			this.foodWindow.SetActive( true );

			touchStop.transform.position	= new Vector2( 0f, 550f );
			touchStop2.transform.position	= new Vector2( 0f, -734f );
			break;
		case 3:
			state++;
			this.bg.sprite	= bgSprite[2];
			this.bg.SetNativeSize();
			// Mirrors both the bubble and the text horizontally; state 4 flips both back.
			this.hukidashi.transform.localScale	= new Vector2( this.hukidashi.transform.localScale.x * -1, this.hukidashi.transform.localScale.y );
			this.hukidashi.transform.position	= new Vector2( -90f, 151f );
			this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[2] );
			this.text.transform.localScale	= new Vector2( this.text.transform.localScale.x * -1, this.text.transform.localScale.y );
			scriptManager.effectManagerScript.EntryTutorialEffect( 4 );

			touchStop.transform.position	= new Vector2( 0f, 500f );
			touchStop2.transform.position	= new Vector2( 0f, -769f );
			break;
		case 4:
			// bg is hidden before its sprite is swapped, so bgSprite[3] appears only when state 5
			// reactivates bg.
			this.bg.gameObject.SetActive( false );
			this.bg.sprite	= bgSprite[3];
			this.hukidashi.gameObject.SetActive( false );

			state++;
			this.hukidashi.transform.localScale	= new Vector2( this.hukidashi.transform.localScale.x * -1, this.hukidashi.transform.localScale.y );
			this.hukidashi.transform.position	= new Vector2( 65f, -154f );
			this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[3] );
			this.text.transform.localScale	= new Vector2( this.text.transform.localScale.x * -1, this.text.transform.localScale.y );
			scriptManager.effectManagerScript.DeleteTutorialEffect();
			touchStop.transform.position	= new Vector2( 0f, 0f );
			touchStop2.transform.position	= new Vector2( 0f, 0f );
			break;
		case 7:
			state++;
			this.hukidashi.transform.position	= new Vector2( 81f, 216f );
			this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[5] );
			scriptManager.effectManagerScript.DeleteTutorialEffect();
			break;
		case 9:
			state++;
			this.bg.gameObject.SetActive( true );
			this.hukidashi.sprite	= hukidashiSprite[2];
			this.hukidashi.SetNativeSize();
			this.hukidashi.transform.position	= new Vector2( 58.5f, -170f );
			this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[7] );
			scriptManager.effectManagerScript.EntryTutorialEffect( 8 );
			touchStop.transform.position	= new Vector2( 0f, 467f );
			touchStop2.transform.position	= new Vector2( 0f, -797f );
			break;
		case 10:
			state++;
			this.bg.sprite	= bgSprite[4];
			this.bg.SetNativeSize();
			this.bg.gameObject.SetActive( false );
			this.hukidashi.transform.localScale	= new Vector2( this.hukidashi.transform.localScale.x * -1, this.hukidashi.transform.localScale.y );
			this.hukidashi.transform.position	= new Vector2( -142f, 6f );
			// The flip just before is overwritten: the scale is set to (-1, 1, 0) whatever its
			// earlier value was.
			this.hukidashi.transform.localScale	= new Vector3( -1f, 1f, 0f );
			this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[8] );
			this.text.transform.localScale	= new Vector2( this.text.transform.localScale.x * -1, this.text.transform.localScale.y );
			scriptManager.effectManagerScript.EntryTutorialEffect( 9 );
			touchStop.transform.position	= new Vector2( 0f, 596f );
			touchStop2.transform.position	= new Vector2( 0f, -600f );
			break;
		case 11:
			state++;
			scriptManager.effectManagerScript.DeleteTutorialEffect();
			this.hukidashi.sprite	= hukidashiSprite[4];
			this.hukidashi.SetNativeSize();
			this.hukidashi.transform.position	= new Vector2( 57f, 55f );
			this.text.text	= scriptManager.localizeManagerScript.GetString( tutorialText[9] );
			this.text.transform.localPosition		= new Vector3( -4f, 11f, 0f );
			touchStop.transform.position	= new Vector2( 0f, 850f );
			touchStop2.transform.position	= new Vector2( 0f, -797f );
			break;
		}
	}

	public PROGRESS GetProgress()
	{
		return ( this.progress );
	}

	public void SetProgress( PROGRESS nextProgress )
	{
		this.progress	= nextProgress;
	}
}
