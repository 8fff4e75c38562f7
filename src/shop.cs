/*
 * Tap handlers for two shop links: each plays the confirm sound, then opens the URL returned by
 * the game manager's GetTosUrl or GetSctUrl.
 */
using UnityEngine;
using UnityEngine.UI;

public class shop : MonoBehaviour
{
	public void TapTOSButton()
	{
		scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_OK );
		Application.OpenURL( scriptManager.gameManagerScript.GetTosUrl() );
	}
	
	public void TapSctButton()
	{
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		Application.OpenURL( scriptManager.gameManagerScript.GetSctUrl() );
	}
}
