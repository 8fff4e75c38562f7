using UnityEngine;
using DG.Tweening;

public class infoBoard : MonoBehaviour {

	private bool isFinish;
	private float dispTime = 2.0f;
	// Use this for initialization
	void Start () {

		isFinish = false;
		dispTime = 2.0f;

		transform.DOMoveX( 70.0f , 1.0f ).OnComplete( OnComplete );

	}
	
	// Update is called once per frame
	void Update () {


		if( isFinish )
		{
			dispTime -= Time.deltaTime;

			if( dispTime < 0 )
			{
				Destroy( gameObject );
			}				


		}


	}

	void OnComplete()
	{
		isFinish = true;

	}

}
