using UnityEngine;

/// <summary>
/// レビュー依頼ウィンドウのレビューボタン
/// 二度と依頼しないようにして、ストアのページを開き、ウィンドウを閉じる
/// </summary>
public class ReviewButton : MonoBehaviour {

	public void TapReviewButton(){
		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);
		scriptManager.gameManagerScript.OnIsReview ();
#if UNITY_ANDROID
		Application.OpenURL(scriptManager.gameManagerScript.GetAndroidStoreUrl());
#else
		Application.OpenURL(scriptManager.gameManagerScript.GetIosStoreUrl());
#endif
		Destroy(GameObject.Find("ReviewWindow(Clone)"));
	}
}
