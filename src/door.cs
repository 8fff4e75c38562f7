/*
 * Moves the object between startPosition and goalPosition with a jittery tilt. Open or Close sets
 * one direction flag and clears the other. Update then steps toward the target at a speed found by
 * dividing the remaining distance by a random duration rolled again each frame. It tilts by a
 * random angle about every 0.1 seconds and snaps onto the target once within 2.5 units.
 */
using UnityEngine;

public class door : MonoBehaviour
{
    public Vector3 startPosition;
    public Vector3 goalPosition;

    public float duration = 2.0f;

    bool isOpen = false;
    bool isClose = false;

    float moveTime = 1.0f;

    float rotationZ = 0.0f;

    float rotationCount = 0.0f;
    float moveSpeed;
    float rotationMoveCount = 0.0f;
    
	// Use this for initialization
	void Start ()
    {
    }

	// Update is called once per frame
	void Update ()
    {
        Vector3 nextPosition = transform.position;

        // The tilt is applied before this frame's change, so a new angle shows one frame later.
        transform.rotation = Quaternion.Euler(0.0f, 0.0f, rotationZ);

        if (isOpen)
        {
            moveTime = Random.Range(0.1f, 1.8f);
            // Speed is the remaining distance over moveTime: 100 units with a moveTime of 0.5
            // gives 200 units per second. Vector2.Distance measures only x and y, while moveVec
            // includes z.
            moveSpeed = Vector2.Distance(goalPosition, nextPosition) / moveTime;
            Vector3 moveVec = goalPosition - nextPosition;
            moveVec.Normalize();
            nextPosition += moveVec * moveSpeed * Time.deltaTime;
            
            if (rotationMoveCount > 0.1f)
            {
                rotationZ = Random.Range(-1.0f, 1.0f);
                rotationMoveCount = 0.0f;
            }

            // Within 2.5 units the door lands exactly on the goal, stops, and returns to level.
            if (Vector3.Distance(goalPosition, nextPosition) < 2.5f)
            {
                nextPosition = goalPosition;
                isOpen = false;
                rotationZ = 0.0f;
            }
        }

        if (isClose)
        {
            moveTime = Random.Range(0.05f, 1.5f);
            moveSpeed = Vector2.Distance(startPosition, nextPosition) / moveTime;
            Vector3 moveVec = startPosition - nextPosition;
            moveVec.Normalize();
            nextPosition += moveVec * moveSpeed * Time.deltaTime;

            if (rotationMoveCount > 0.1f)
            {
                rotationZ = Random.Range(-1.0f, 1.0f);
                rotationMoveCount = 0.0f;
            }

            if (Vector3.Distance(startPosition, nextPosition) < 2.5f)
            {
                nextPosition = startPosition;
                isClose = false;
                rotationZ = 0.0f;
            }
        }

        transform.position = nextPosition;
        rotationMoveCount += Time.deltaTime;
        rotationCount += Time.deltaTime;
    }

    /// <summary>
    /// Switching direction mid-move is fine, because each step starts from the current position.
    /// </summary>
    public void Open()
    {
        isOpen = true;
        isClose = false;
        rotationZ = 0.0f;
        rotationMoveCount = 0.0f;
    }

    public void Close()
    {
        isClose = true;
        isOpen = false;
        rotationZ = 0.0f;
        rotationMoveCount = 0.0f;
    }

}
