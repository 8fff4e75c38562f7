/*
 * Handles a tap on a story bubble. While certain windows, an event or another window are open, the
 * tap is ignored and the bubble stays. Otherwise it plays a sound, starts the first unseen story
 * for the stored customer and clears that story's New mark, then removes the bubble.
 */
using UnityEngine;

/// <summary>
/// お客様(またはおばあちゃん)の上に出るストーリーの吹き出し
/// タップすると未見のストーリーを始める(無ければ消えるだけ)
/// </summary>
public class TalkHukidashi : MonoBehaviour {

	private int customerIndex;

	/// <summary>
	/// This must be called before a tap, since otherwise customerIndex stays 0.
	/// </summary>
	public void SetCustomerIndex( int index )
	{
		customerIndex = index;
	}

	public void OnMouseDown()
	{
		if(GameObject.Find("SnsWindow(Clone)") != null
		  || GameObject.Find("AdPopWindow") != null
		  || GameObject.Find("ReviewWindow(Clone)") != null
		  || GameObject.Find("EventManager(Clone)") != null)
		{
			return;
		}

		if(gameManager.windowOpen != 0)
		{
			return;
		}

		scriptManager.soundManagerScript.PlaySE( SoundManager.SE.TALK_HUKIDASHI_TAP );

		// A result of -1 means this customer has no unseen story left.
		int eventIndex = scriptManager.eventDataManagerScript.GetIsNewId( customerIndex );
		//未見のストーリーがもう無い(図鑑で読んだ)ときは吹き出しだけ消す
		if( eventIndex == -1 )
		{
			Destroy( gameObject );
			return;
		}
		scriptManager.eventDataManagerScript.StartEvent( customerIndex, eventIndex );

		//Newマークを削除
		scriptManager.eventDataManagerScript.deleteNew( customerIndex, eventIndex );

		Destroy( gameObject );
	}
}
