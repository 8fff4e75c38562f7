/*
 * Detects a horizontal swipe of mouse button 0: a press records the start, and a release compares
 * the x distance. The result holds for that frame only, since each Update first clears it.
 */
using UnityEngine;

/// <summary>
/// 横スワイプを検出する
/// 指を離したフレームだけ"left"か"right"を返す
/// </summary>
public class Swipe : MonoBehaviour {

	private const float swipeRange = 50.0f;

	private Vector3 touchStartPosition;
	private bool isTouch;
	private string direction = string.Empty;

	// Update is called once per frame
	void Update () {
		direction = string.Empty;

		if (Input.GetMouseButtonDown (0)) {
			touchStartPosition = Input.mousePosition;
			isTouch = true;
		}

		if (Input.GetMouseButtonUp (0) && isTouch) {
			isTouch = false;
			float move = Input.mousePosition.x - touchStartPosition.x;
			// For example, a press at x 480 released at x 160 gives a move of -320, so "left"; a
			// 30-pixel drag gives nothing.
			if (Mathf.Abs (move) >= swipeRange) {
				direction = move > 0 ? "right" : "left";
			}
		}
	}

	public string CheckSwipe () {
		return direction;
	}
}
