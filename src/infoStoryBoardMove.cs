/*
 * Moves a story notice with the same easing as infoBoardMove: toward goalPosition1, a hold of over
 * 0.6 seconds within 10 units, then on to goalPosition2, where it is destroyed. After seTime it
 * plays JIN_TALK_NEW once.
 */
using UnityEngine;

public class infoStoryBoardMove : MonoBehaviour {

	float moveSpeed ;


	public Vector2 goalPosition1;
	public Vector2 goalPosition2;


	const float moveTime = 0.35f;
	const float waitTime = 0.6f;
	float waitCount;

	bool isDeleteMove;





	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 myPosition = transform.localPosition;
		// Remaining distance over 0.35 seconds, recomputed each frame, makes the movement slow
		// down near the goal.
		moveSpeed = Vector2.Distance( goalPosition1 ,  myPosition )/moveTime;

		Vector2 direct = goalPosition1 - myPosition;
		direct.Normalize();

		myPosition += direct * moveSpeed * Time.deltaTime;

		//ゴールにつくととまるように
		if( Vector2.Distance( myPosition , goalPosition1 ) < 10.0f )
		{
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
			alphaColor -= 3.0f*Time.deltaTime;

		}
		else
		{
		
		}
		
		if( seCount >= seTime && isPlaySe == false )
		{
			scriptManager.soundManagerScript.PlaySE( SoundManager.SE.JIN_TALK_NEW );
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
