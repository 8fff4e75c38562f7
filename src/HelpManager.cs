/*
 * A paged help panel that slides sideways between pages and closes itself when it settles on the
 * last page. Each frame, Update checks Escape and then calls UpdatePage. UpdatePage eases the
 * panel's local x toward -640 times nowPage. It then turns the pointer into a touch position, and
 * TapButtonDown and TapButton use that position to decide whether a release was a swipe or a tap.
 * AddPage handles swipes by direction, while a tap always moves to the next page.
 */
using UnityEngine;

public class HelpManager : MonoBehaviour {

	Vector2 touchPosition = Vector2.zero;
	Vector2 touchStartPosition = Vector2.zero;

	private int nowPage;

	private bool isSwipe;
	private const float swipeRange = 50.0f;

	public int zukanPageMax = 2;

	private float moveSpeed;
	private float moveTime = 0.25f;

	private bool isStartPosition;

	SoundManager soundManagerScript;

	// Use this for initialization
	void Start () {
	
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.HELP_PAGE);
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			Destroy (gameObject);
			return;
		}

		UpdatePage ();
	}

	public void UpdatePage(){

		// アニメーション更新
		Vector3 position = transform.localPosition;
		// Each page is 640 units wide, so page 2 targets x = -1280.
		Vector3 targetPosition = new Vector3 (nowPage*-640.0f, 0, 0);

		// Speed is the remaining distance divided by 0.25 s, so the panel eases out. At 640 units
		// away and 60 fps, the first step is 640 / 0.25 / 60 ≈ 42.7 units, and later steps shrink.
		moveSpeed = Vector3.Distance(targetPosition, position) / moveTime;
		Vector3  direction = targetPosition - position;
		// At the target the difference is zero, and Normalize leaves it zero, so the panel stays
		// still.
		direction.Normalize ();

		position += direction * moveSpeed * Time.deltaTime;

		// Once set, this flag stays true, so release input is ignored only until the panel first
		// comes within 50 units of its page.
		if (Vector3.Distance (position, targetPosition) < swipeRange) {
			isStartPosition = true;
		}

		// Within one unit the panel snaps exactly, which stops the easing from creeping forever.
		if (Vector3.Distance (position, targetPosition) < 1) {
			position = targetPosition;
			moveSpeed = 0;
			// The last page is an exit page: the panel destroys itself once it arrives there.
			if (nowPage == zukanPageMax) {
				Destroy (gameObject);
			}
		}
		transform.localPosition = position;

		if (nowPage == zukanPageMax) {
			return;
		}

		// タッチ状態
		Vector3 target = Camera.main.WorldToScreenPoint (transform.localPosition);
		Vector3 pos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, target.z));

		touchPosition = pos;

		// Down must run before hold so the start point is recorded before the distance check.
		TapButtonDown ();
		TapButton ();

		if (Input.GetMouseButtonUp (0) && isStartPosition) {
			if (isSwipe) {
				isSwipe = false;
				AddPage ();
			} else {
				if (nowPage < zukanPageMax) {
					nowPage++;
					scriptManager.soundManagerScript.PlaySE (SoundManager.SE.HELP_PAGE);
				}
			}
		}
	}

	private void TapButtonDown(){
		if (Input.GetMouseButtonDown (0)) {
			touchStartPosition = touchPosition;
		}
	}
	private void TapButton(){
		if (Input.GetMouseButton (0)) {
			// While held, the start point follows the pointer every frame it stays within 50
			// units. So isSwipe turns true only when the pointer jumps 50 or more units between
			// frames, and the start then stays fixed.
			if (Mathf.Abs (touchPosition.x - touchStartPosition.x) < swipeRange) {
				isSwipe = false;
				touchStartPosition = touchPosition;
			} else {
				isSwipe = true;
			}
		}
	}
		
	private void AddPage(){
		// A negative difference means the pointer moved right, which goes back a page. A positive
		// difference goes forward.
		if (touchStartPosition.x - touchPosition.x < 0) {
			if (nowPage > 0) {
				scriptManager.soundManagerScript.PlaySE (SoundManager.SE.HELP_PAGE);
				nowPage--;
			}
		} else if (touchStartPosition.x - touchPosition.x > 0) {
			if (nowPage < zukanPageMax) {
				scriptManager.soundManagerScript.PlaySE (SoundManager.SE.HELP_PAGE);
				nowPage++;
			}
		}
	}
}
