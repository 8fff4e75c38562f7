using UnityEngine;
using UnityEngine.UI;

public class tanzakuDetail : MonoBehaviour {
	public	Image		image;
	public	Sprite[]	spriteList = new Sprite[8];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonUp( 0 ) || Input.GetKeyUp( KeyCode.Escape ) )
		{
			Destroy( this.gameObject );
		}
	}

	public void Init( int charID )
	{
		Debug.Log( "短冊ID : " + charID.ToString() );
		image.sprite	= spriteList[charID - 2];
	}
}
