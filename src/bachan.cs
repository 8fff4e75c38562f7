/*
 * Animates and moves a character sprite through idle, drinking, sleeping, cooking and washing
 * states. Each frame Update first shows or removes a story speech bubble, depending on whether the
 * main story event is new. It then handles a tap on this object's 2D collider and advances the
 * animation for the current state by swapping the material's main texture. Idle and drinking
 * states count toward sleep, and washing returns to idle after washFinish seconds. Every state
 * change goes through ChangeState, which resets the timers and animation and moves the object to
 * the positionList entry matching the state.
 */
using UnityEngine;

public class bachan : MonoBehaviour {

	/// <summary>
	/// State values double as indexes into positionList, so their order must match that array.
	/// </summary>
	public enum STATE
    {
        IDLE0 = 0,
        IDLE1,
        IDLE2,
        COOK,
        SLEEP0,
        SLEEP1,
        SLEEP2,
        DRINK0,
        DRINK1,
        DRINK2,
        WASH,
        MAX,
    }

    public static bool isStoryStop = false;

    public STATE state = STATE.DRINK1;

    public float sleepStart = 5.0f;
	public float sleepTime = 0.0f;
	public float washFinish = 5.0f;
	public float washTime = 0.0f;

    /// <summary>
    /// Indexed by (int)state in ChangeState, so it needs an entry for every state that can be
    /// entered.
    /// </summary>
    public GameObject[] positionList = new GameObject[7];

	public Texture2D[] cookAnim = new Texture2D[cookAnimMax];
    /// <summary>
    /// Each value is a 1-based index into cookAnim, so values must stay between 1 and cookAnimMax.
    /// </summary>
    public int[] cookAnimIndex = new int[] { 1, 2, 3, 4, 5, 6, 7,2,1 ,2, 1, 2, 1, 2, 1, 2 };

	public Texture2D[] idelAnim = new Texture2D[idleAnimMax];
    /// <summary>
    /// Each entry shows for animSpeed seconds, so this 16-entry loop lasts about 2.4 seconds.
    /// </summary>
    public int[] idleAnimIndex = new int[] { 1, 1, 2, 2, 3, 3, 2, 2, 4, 4, 2, 2, 3, 3, 2, 2 };

	public Texture2D[] sleepAnim = new Texture2D[sleepAnimMax];
    public int[] sleepAnimIndex = new int[] { 1, 4, 4, 1, 1, 2, 3, 3, 3, 3, 3, 3, 2, 2, 2, 2 };

    public Texture2D[] drinkAnim = new Texture2D[drinkAnimMax];
    public int[] drinkAnimIndex = new int[] { 1, 1, 2, 3, 4, 5, 6, 6, 6, 6, 6, 6, 5, 4, 3, 2 };

	public Texture2D[] washAnim = new Texture2D[washAnimMax];
	public int[] washAnimIndex = new int[] { 1, 2, 3, 4, 5, 6, 6,2,1 ,2, 1, 2, 1, 2, 1, 2 };

	private int animIndex = 0;
	private float animTime = 0;
	/// <summary>
	/// Seconds each sequence entry stays on screen; animTime resets to 0 rather than subtracting,
	/// so leftover frame time is dropped.
	/// </summary>
	private const float animSpeed = 0.15f;

	/// <summary>
	/// These constants size the texture arrays in the field initializers above.
	/// </summary>
	public const int cookAnimMax = 7;
    public const int idleAnimMax = 4;
    public const int sleepAnimMax = 4;
    public const int drinkAnimMax = 6;
	public const int washAnimMax = 6;

    private Material material;

	private float time;

    /// <summary>
    /// When true, Start skips the initial switch to DRINK1.
    /// </summary>
    public bool isFoodTimer = false;

    public GameObject storyRequest;
    public GameObject storyRequestData;

	// Use this for initialization
	void Start () 
	{
		material = gameObject.GetComponent<Renderer>().material;
        if (!isFoodTimer)
        {
            ChangeState(STATE.DRINK1);
        }
	}
	
	// Update is called once per frame
	void Update () 
	{

        // Checked every frame; CreateStoryHukidashi itself avoids making a second bubble.
        if (scriptManager.eventDataManagerScript.isNew(eventDataManager.mainStoryID))
        {
            CreateStoryHukidashi();
        }

        // The bubble is removed once the story is no longer new.
        if (!scriptManager.eventDataManagerScript.isNew(eventDataManager.mainStoryID) && storyRequestData != null)
        {
            Destroy(storyRequestData);
        }

        if (Input.GetMouseButtonDown(0))
        {
            // The click is turned into a world point, and only a hit on this object's own collider
            // counts.
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Collider2D col = Physics2D.OverlapPoint(pos);

            if (col)
            {
                GameObject tapObj = col.transform.gameObject;

                if (tapObj == gameObject)
                {
                    switch (state)
                    {

                        case STATE.COOK:

                            // This returns from Update entirely, so the animation is also skipped
                            // this frame.
                            if (isStoryStop) { return; }

                            if (gameManager.windowOpen > 0) { return; }

                            scriptManager.effectManagerScript.EntryCharTapEffect(gameObject, 80, -100);
                            GameObject.Find("foodTimer").GetComponent<foodTimer>().HurryUp();
							scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUSY_TAP);

                            break;

                        // A tap wakes the character through toIdle, which may pick a drink state
                        // instead of idle.
                        case STATE.SLEEP0:
                        case STATE.SLEEP1:
                        case STATE.SLEEP2:
                            
                            scriptManager.effectManagerScript.EntryCharTapEffect(gameObject, 80, -100);
                            toIdle();

                            break;
                    }
                }
            }
        }

		switch(state)
		{
            case STATE.IDLE0:
            case STATE.IDLE1:
            case STATE.IDLE2:

				// Every state uses the same animation step: add frame time, advance one entry per
				// animSpeed, wrap to 0 at the end, then subtract one for the 1-based table.
				animTime += Time.deltaTime;
                if (animTime >= animSpeed)
                {
					animTime = 0;
					animIndex ++;
                    if (animIndex >= idleAnimIndex.Length)
                    {
						animIndex = 0;
					}
				}
                // Example: animIndex 8 gives idleAnimIndex[8] = 4, so idelAnim[3] is shown.
                material.mainTexture = idelAnim[idleAnimIndex[animIndex]-1];

                // Only idle and drink states call nearSleep, so only they drift into sleep.
                nearSleep();

				break;

            case STATE.COOK:

			 	animTime += Time.deltaTime;
				if (animTime >= animSpeed)
                {
					animTime = 0;
					animIndex ++;
                    if (animIndex >= cookAnimIndex.Length)
                    {
						animIndex = 0;
					}
				}
                material.mainTexture = cookAnim[cookAnimIndex[animIndex]-1];

				break;

            case STATE.SLEEP0:
            case STATE.SLEEP1:
            case STATE.SLEEP2:

				animTime += Time.deltaTime;
                if (animTime >= animSpeed)
                {
					animTime = 0;
					animIndex ++;
                    if (animIndex >= sleepAnimIndex.Length)
                    {
						animIndex = 0;
					}
				}
                material.mainTexture = sleepAnim[sleepAnimIndex[animIndex]-1];

				break;

            case STATE.DRINK0:
            case STATE.DRINK1:
            case STATE.DRINK2:

                animTime += Time.deltaTime;
                if (animTime >= animSpeed)
                {
                    animTime = 0;
                    animIndex++;
                    if (animIndex >= drinkAnimIndex.Length)
                    {
                        animIndex = 0;
                    }
                }
                material.mainTexture = drinkAnim[drinkAnimIndex[animIndex] - 1];

                nearSleep();

                break;

			case STATE.WASH:
			
				animTime += Time.deltaTime;
                if (animTime >= animSpeed)
                {
					animTime = 0;
					animIndex ++;
                    if (animIndex >= washAnimIndex.Length)
                    {
						animIndex = 0;
					}
				}
                material.mainTexture = washAnim[washAnimIndex[animIndex]-1];

				// After washFinish seconds (5 by default), toIdle ends the wash; from WASH it has
				// a 60 percent chance of DRINK0, otherwise it goes to IDLE0.
				washTime += Time.deltaTime;
				if(washTime >= washFinish)
				{
					toIdle();
				}
				break;
		}
	}


    /// <summary>
    /// ChangeState resets sleepTime, so the countdown restarts on every state change.
    /// </summary>
    private void nearSleep()
    {
        sleepTime += Time.deltaTime;
        if (sleepTime >= sleepStart)
        {
            toSleep();
        }
    }

    private void ChangeState(STATE newState)
    {
        // A wash request never interrupts cooking; it returns before any timer or position is
        // reset.
        if (newState == STATE.WASH && state == STATE.COOK) return;
		// The cook sound plays only when entering COOK, not when COOK is set again.
		if (newState == STATE.COOK && state != STATE.COOK)
		{
			scriptManager.soundManagerScript.PlaySpecialSE(SoundManager.SE.COOK);
		}

		sleepTime = 0;
		washTime = 0;
		
		state = newState;
		// IDLE0 uses positionList[0] and WASH uses positionList[10].
		transform.position = positionList[(int)state].transform.position;

        animIndex = 0;
        animTime = 0;

		if (state == STATE.WASH)
		{
			scriptManager.soundManagerScript.PlaySE(SoundManager.SE.WASH);
		}
    }

	public void toCook()
	{
		ChangeState(STATE.COOK);
	}

	public void toSleep()
	{
		sleepTime = 0;
        // A state not listed here, such as COOK, falls back to IDLE0 rather than a sleep state.
        STATE sleepState = STATE.IDLE0;

		switch(state)
		{
            case STATE.IDLE0:
            case STATE.DRINK0:
                sleepState = STATE.SLEEP0;
				break;
            case STATE.IDLE1:
            case STATE.DRINK1:
                sleepState = STATE.SLEEP1;
				break;
            case STATE.IDLE2:
            case STATE.DRINK2:
                sleepState = STATE.SLEEP2;
                break;
		}

		ChangeState(sleepState);
	}

	public void toIdle()
	{
        STATE idleState = STATE.IDLE0;
        // This is the percent chance, against a roll from 0 to 99, that the result becomes the
        // matching drink state.
        int drinkPercent = 50;

		switch(state)
		{
            case STATE.IDLE1:
                idleState = STATE.IDLE1;
				break;
            case STATE.IDLE2:
                idleState = STATE.IDLE2;
				break;
            case STATE.COOK:
                idleState = STATE.IDLE1;
				break;
            case STATE.SLEEP0:
                idleState = STATE.IDLE0;
				break;
            case STATE.SLEEP1:
                idleState = STATE.IDLE1;
				break;
            case STATE.SLEEP2:
                idleState = STATE.IDLE2;
                break;

            case STATE.DRINK0:
                idleState = STATE.IDLE0;
				break;
            case STATE.DRINK1:
                idleState = STATE.IDLE1;
				break;
            case STATE.DRINK2:
                idleState = STATE.IDLE2;
                break;

			// WASH keeps the IDLE0 default and raises the drink chance to 60.
			case STATE.WASH:

                drinkPercent = 60;

				break;
		}


        // Example: from SLEEP1 the base is IDLE1; a roll from 0 to 49 gives DRINK1, and a roll
        // from 50 to 99 keeps IDLE1.
        if(UnityEngine.Random.Range(0, 100) < drinkPercent)
        {
            switch (idleState)
            {
                case STATE.IDLE0:
                    idleState = STATE.DRINK0;
                    break;
                case STATE.IDLE1:
                    idleState = STATE.DRINK1;
                    break;
                case STATE.IDLE2:
                    idleState = STATE.DRINK2;
                    break;
            }
        }

		ChangeState(idleState);
	}

	public void toWash()
	{
        // Returning here keeps a repeated request from restarting the wash timer and sound.
        if (state == STATE.WASH) return;

        ChangeState(STATE.WASH);
	}

    public void CreateStoryHukidashi()
    {
        if (storyRequestData == null)
        {
            // The bubble is placed 50 units above the character and parented to it so it follows
            // later moves.
            storyRequestData = Instantiate(storyRequest, transform.position + new Vector3(0.0f, 50.0f, 0.0f), Quaternion.identity);
            storyRequestData.transform.parent = transform;
            storyRequestData.GetComponent<TalkHukidashi>().SetCustomerIndex(eventDataManager.mainStoryID);
        }
    }
}
