using UnityEngine;
using DG.Tweening;

/// <summary>
/// オブジェクトを滑らかにスケールに変更
/// 変更する値はなめらかに変更される
/// </summary>
public class smoothScale : MonoBehaviour {
	public Vector3 goal = new Vector3( 1.1f, 1.1f, 1.1f );		// 目標のスケール
	public float duration = 0.5f;								// 時間

	// Use this for initialization
	void Start () {
		transform.DOScale( goal, duration )
		.SetLoops( -1, LoopType.Yoyo );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
