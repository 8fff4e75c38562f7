/*
 * Pages a strip of three collection pages sideways. The object named "page" is tweened to x = -640
 * × page index over 0.25 s. The left arrow is hidden on the first page and the right arrow on the
 * last. Next and Prev also move the highlight between page-number markers with OffClick and
 * OnClick. Swipes drive Next and Prev only while no detail panel or back-key panel exists.
 */
using UnityEngine;
using DG.Tweening;

public class zukanWindow : MonoBehaviour
{
	public int nowPage = 0;
	/// <summary>
	/// This is the index of the last page, so valid pages run from 0 to 2.
	/// </summary>
	public const int maxPage = 2;

	public GameObject rightArrow;
	public GameObject leftArrow;

	public const float pageWidth = 640.0f;
	public const float pageSpeed = 0.25f;

	public GameObject[] pageNumberObj = new GameObject[3];

	void Start()
	{
		nowPage = 0;
		leftArrow.SetActive(false);
		rightArrow.SetActive(true);
	}
	
	void Update()
	{
		// Instantiated detail panels are named with the "(Clone)" suffix, so this pauses swipe
		// paging while one is open.
		if( GameObject.Find("zukanDetail(Clone)") != null )
		{
			return;
		}
		if( GameObject.Find("BackKeyPanel") != null )
		{
			return;
		}
		string direction = scriptManager.swipeScript.CheckSwipe();

		// A rightward swipe goes back a page and a leftward swipe goes forward, as if dragging the
		// strip.
		if( direction =="right" )
		{
			Prev();
		}
		if( direction =="left"  )
		{
			Next();
		}
	}

	/// <summary>
	/// The direct jumps set the page and the arrows but send no OffClick or OnClick to the page
	/// markers.
	/// </summary>
	public void GotoPage01()
	{
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.ZUKAN_PAGE);
		nowPage = 0;

		leftArrow.SetActive(false);
		rightArrow.SetActive(true);
		
		float moveX = 0.0f;
		Vector3 pos = new Vector3( moveX, 0.0f, 0.0f );
		GameObject.Find("page").transform.DOLocalMove( pos,pageSpeed ).OnComplete( OnComplete );
	}

	public void GotoPage02()
	{
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.ZUKAN_PAGE);
		nowPage = 1;

		leftArrow.SetActive(true);
		rightArrow.SetActive(true);

		float moveX = pageWidth * -1;
		Vector3 pos = new Vector3( moveX, 0.0f, 0.0f );
		GameObject.Find("page").transform.DOLocalMove( pos,pageSpeed ).OnComplete( OnComplete );
	}

	public void GotoPage03()
	{
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.ZUKAN_PAGE);
		nowPage = 2;

		leftArrow.SetActive(true);
		rightArrow.SetActive(false);
		
		float moveX = pageWidth * 2 * -1;
		Vector3 pos = new Vector3( moveX, 0.0f, 0.0f );
		GameObject.Find("page").transform.DOLocalMove( pos,pageSpeed ).OnComplete( OnComplete );
	}

	public void Next()
	{
		if( nowPage == maxPage ){ return; }

		pageNumberObj[nowPage].SendMessage("OffClick");
		nowPage++;
		pageNumberObj[nowPage].SendMessage("OnClick");

		// For example, moving from page 1 to page 2 tweens the strip to x = -1280.
		float moveX = pageWidth * nowPage * -1;
		Vector3 pos = new Vector3( moveX, 0.0f, 0.0f );
		GameObject.Find("page").transform.DOLocalMove( pos,pageSpeed ).OnComplete( OnComplete );
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.ZUKAN_PAGE);

		if( nowPage != 0 )
		{
			leftArrow.SetActive(true);
		}

		if( nowPage == maxPage )
		{
			rightArrow.SetActive(false);
		}
	}

	public void Prev()
	{
		if( nowPage == 0 ){ return; }
		pageNumberObj[nowPage].SendMessage("OffClick");
		nowPage--;
		pageNumberObj[nowPage].SendMessage("OnClick");
		
		float moveX = pageWidth * nowPage * -1;
		Vector3 pos = new Vector3( moveX, 0.0f, 0.0f );
		GameObject.Find("page").transform.DOLocalMove( pos,pageSpeed ).OnComplete( OnComplete );
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.ZUKAN_PAGE);

		if( nowPage == ( maxPage - 1 ) )
		{
			rightArrow.SetActive(true);
		}
		
		if( nowPage == 0 )
		{
			leftArrow.SetActive(false);
		}
	}

	void OnComplete()
	{
	}
}
