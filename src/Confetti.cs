/*
 * Animates one confetti piece. Start picks a random sprite, scale, launch velocity, gravity, spin
 * direction and sway shape. Update spins the piece, pulls it down, and adds a horizontal sine or
 * cosine sway once it starts falling. The piece destroys itself below y -600.
 */
using UnityEngine;

public class Confetti : MonoBehaviour
{
    private Vector3 movePower = Vector3.zero;

    public Sprite[] colorSprite;
    private float moveTime;
    private float gravity;
    private float rotationTime;
    private float rotationMoveSpeed;
    private bool randomRotationMove;
    private float randomSwingRangeX;
    private float randomSwingSpeedX;
    private bool randomSwingMove;

    // Use this for initialization
    void Start()
    {
        this.GetComponent<SpriteRenderer>().sprite = colorSprite[Random.Range(0, colorSprite.Length)];
        var scaleNum = Random.Range(0.5f, 1.3f);
        this.transform.localScale = new Vector3(scaleNum, scaleNum, scaleNum);

        // The launch speed is 0 to 250 sideways, mirrored left half the time, and 300 to 600
        // upward.
        this.movePower = new Vector3(Random.Range(0f, 250f), Random.Range(300f, 600f), 0);
        if (Random.Range(0f, 100f) < 50)
        {
            movePower.x *= -1;
        }

        gravity = Random.Range(10f, 20f);
        rotationMoveSpeed = Random.Range(500f, 1000f);

        if (Random.Range(0f, 100f) < 50)
        {
            randomRotationMove = true;
        }

        randomSwingRangeX = Random.Range(100f, 400f);
        randomSwingSpeedX = Random.Range(5f, 30f);

        if (Random.Range(0f, 100f) < 50)
        {
            randomSwingMove = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        var newPosition = this.transform.position;
        // Gravity is subtracted once per frame, not scaled by `deltaTime`. For example, with 450
        // up and gravity 15, upward motion ends after 30 frames.
        movePower.y -= gravity;

        // `rotationTime` grows by real time, so the angle is elapsed seconds times 500 to 1000
        // degrees, clockwise or counter-clockwise.
        if (randomRotationMove)
        {
            this.transform.rotation = Quaternion.Euler(0f, 0f, rotationTime * rotationMoveSpeed);
        }
        else
        {
            this.transform.rotation = Quaternion.Euler(0f, 0f, rotationTime * -rotationMoveSpeed);
        }

        rotationTime += Time.deltaTime;

        // The sway starts only after the peak, when vertical power turns negative; `moveTime`
        // counts from that moment.
        if (movePower.y < 0)
        {
            if (randomSwingMove)
            {
                // The sway moves x by up to `randomSwingRangeX` units per second, oscillating at
                // `randomSwingSpeedX` radians per second.
                newPosition.x += Mathf.Sin(moveTime * randomSwingSpeedX) * randomSwingRangeX * Time.deltaTime;
            }
            else
            {
                newPosition.x += Mathf.Cos(moveTime * randomSwingSpeedX) * randomSwingRangeX * Time.deltaTime;
            }
            moveTime += Time.deltaTime;
        }

        newPosition += movePower * Time.deltaTime;
        this.transform.position = newPosition;

        // The y -600 check is the only cleanup, so every piece lives until it falls that low.
        if (this.transform.position.y < -600)
        {
            Destroy(this.gameObject);
        }
    }
}
