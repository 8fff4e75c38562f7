/*
 * Drives one shop item button whose index is one-based into gameManager.hasShopItem. Start,
 * OnEnable and Cancel run the same owned-state refresh. OnClick only plays the sound and locks the
 * button. Buy applies the item's effect, records ownership and closes the shop window.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopButton : MonoBehaviour
{
	public Button	button;
	public Text		text;
	public Text		costText;

	public int		index;
	private	string	alreadyBuy	= "STR_SHOP_ALREADY_BUY";

	/// <summary>
	/// These are the boosts Buy copies into gameManager: index 1 sets recoverLifeSpeed, 2 sets
	/// XpRate and 3 sets feverSpeedRate.
	/// </summary>
	public static int XpRate = 2;
	public static float recoverLifeSpeed = 2f;
	public static float feverSpeedRate = 2f;

	public enum ITEM
	{
		DARUMA	= 0,
		NEKO	= 1,
		KAMI	= 2,
	};

	private	void Start ()
	{
		button.interactable	= true;
		// An owned item shows the localized already-bought label and its cost is cleared. An index
		// below 1 skips the lookup and the button stays interactable.
		if ( index >= 1 && gameManager.hasShopItem[index - 1] )
		{
			button.interactable	= false;
			text.text			= scriptManager.localizeManagerScript.GetString( alreadyBuy );
			costText.text		= string.Empty;
		}
		else
		{
		}
	}
	
	private void Update ()
	{

	}

	public void OnClick()
	{
		// An owned item returns before the sound plays, so repeated taps on it stay silent.
		if ( gameManager.hasShopItem[ index - 1 ] )
		{
			return;
		}

		scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_OK );

		button.interactable = false;
	}

	public	void Buy(){
		switch ( index )
		{
			case 1: gameManager.recoverLifeSpeed = recoverLifeSpeed; break;
			case 2: gameManager.XpRate = XpRate; break;
			case 3: gameManager.feverSpeedRate = feverSpeedRate; break;
		}

		scriptManager.cookPointManagerScript.setText();

		button.interactable	= false;
		text.text			= scriptManager.localizeManagerScript.GetString( alreadyBuy );
		bool buyFlag		= true;
		// Ownership is stored at index - 1, the same slot that Start, OnEnable and Cancel read, so
		// the button stays locked when it is shown again.
		scriptManager.gameManagerScript.AddShopItem( index - 1, buyFlag );

		if ( GameObject.Find( "shopWindow" ) )
		{
			GameObject.Find( "shopWindow" ).SetActive( false );
		}
	}

	public	void Cancel(){
		button.interactable	= true;
		if ( index >= 1 && gameManager.hasShopItem[index - 1] )
		{
			this.button.interactable	= false;
			text.text					= scriptManager.localizeManagerScript.GetString( alreadyBuy );
			costText.text				= string.Empty;
		}
		else
		{
		}
	}

	private void OnEnable()
	{
		button.interactable	= true;
		if ( index >= 1 && gameManager.hasShopItem[index - 1] )
		{
			button.interactable	= false;
			text.text			= scriptManager.localizeManagerScript.GetString( alreadyBuy );
			costText.text		= string.Empty;
		}
		else
		{
		}
	}
}
