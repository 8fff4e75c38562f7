/*
 * Slides a notice toward goalPosition1, holds it, then sends it toward goalPosition2 while fading
 * its images and text, and destroys it there. After seTime, it plays one jingle chosen by the
 * object's clone name. All of this halts, with the Image hidden, while bachan.isStoryStop is set.
 */
using UnityEngine;

public class infoBoardMove : MonoBehaviour {

	float moveSpeed ;


	public Vector2 goalPosition1;
	public Vector2 goalPosition2;


	const float moveTime = 0.35f;
	const float waitTime = 0.6f;
	float waitCount;

	bool isDeleteMove;

	public UnityEngine.UI.Image image;
	public UnityEngine.UI.Image image2;
	public UnityEngine.UI.Text infoText;





	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if (bachan.isStoryStop == true) {

			GetComponent<UnityEngine.UI.Image> ().enabled = false; 
			return;
		}  
		GetComponent<UnityEngine.UI.Image> ().enabled = true; 


		Vector2 myPosition = transform.localPosition;
		// Speed is the remaining distance over 0.35 seconds, recomputed each frame, so the board
		// eases out; at 60 frames per second each frame covers about 5% of what is left.
		moveSpeed = Vector2.Distance( goalPosition1 ,  myPosition )/moveTime;

		Vector2 direct = goalPosition1 - myPosition;
		direct.Normalize();

		myPosition += direct * moveSpeed * Time.deltaTime;

		//ゴールにつくととまるように
		if( Vector2.Distance( myPosition , goalPosition1 ) < 10.0f )
		{
			// Within 10 units it waits over 0.6 seconds before switching to goalPosition2; near
			// that goal it is destroyed.
			if( isDeleteMove == false )
			{
				if( waitCount > waitTime )
				{
					goalPosition1 = goalPosition2;
					isDeleteMove = true;
				}
				
				waitCount += Time.deltaTime;
			}
			else
			{
				Destroy( gameObject );
			}

		}


		if( isDeleteMove )
		{
			image.color = new UnityEngine.Color( 1,1,1,alphaColor );
			image2.color = image.color;
			infoText.color = image.color;
			// Alpha drops by 3 per second, so the fade lasts about a third of a second.
			alphaColor -= 3.0f*Time.deltaTime;

		}
		else
		{
		

		}
			

		//sound
		if( seCount >= seTime && isPlaySe == false )
		{
			// Unmatched names play nothing but still mark the sound as played.
			switch( gameObject.name )
			{
			case "addEventInfo(Clone)":
				scriptManager.soundManagerScript.PlaySE( SoundManager.SE.JIN_TALK_NEW );
				break;
			case "addFoodInfo(Clone)":
				scriptManager.soundManagerScript.PlaySE( SoundManager.SE.JIN_FOOD_NEW );
				break;
			case "levelUpInfo(Clone)":
				scriptManager.soundManagerScript.PlaySE( SoundManager.SE.JIN_SHOP_LVUP );
				break;
			case "NewCustomerInfo(Clone)":
				scriptManager.soundManagerScript.PlaySE( SoundManager.SE.JIN_TALK_NEW );
				break;
			}
			
			isPlaySe = true;
		}
		
		seCount += Time.deltaTime;

		transform.localPosition = myPosition;

	}

	private float alphaColor = 1.0f;
	public float seTime = 1.0f;
	private bool isPlaySe;
	private float seCount;

}
