/*
 * Animates a coin that drops and bounces on its start height, then flies to the object named
 * coinGoal and pays 25 money through `AddMoney`. While bouncing, each landing cuts the jump power
 * by 2%. Once the jump power falls 15 below its start, the coin switches to homing. The coin pays
 * and destroys itself on reaching the goal, or after 10 seconds regardless.
 */
using UnityEngine;

public class GoldHorn : MonoBehaviour
{
    private Vector3 movePower = Vector3.zero;
    private Vector3 goalPosition = Vector3.zero;

    public GameObject goal;
    private bool isUp;
    private float floorPositionY;
    private float startJumpPower;
    private float newRotationY;
    private float boundNum;
    private float moveSpeed = 150;
    private float limitTime = 10f;

    private bool canGetXP = true;

    private RectTransform rect;

    // Use this for initialization
    void Start()
    {

        //ゴールの場所を取る
        goal = GameObject.Find("coinGoal");

        // The start y serves as the floor for every bounce.
        floorPositionY = this.transform.position.y;
        startJumpPower = Random.Range(250f, 500f);
        // For example, a start power of 300 gives a threshold of 285. Landings give 294, 288.12
        // and then 282.36, so homing begins on the third landing.
        boundNum = startJumpPower - 15;

        movePower.y = startJumpPower;
        movePower.x = Random.Range(50f, 80f);

        if (Random.Range(0f, 100f) < 50)
        {
            movePower.x *= -1;
        }

        //ゴールの場所を取る
        rect = goal.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        //ゴールの場所を取る
        goalPosition = rect.transform.position;
        goalPosition = goal.transform.position;

        var position = this.transform.position;
        // Matching the goal's z keeps the distance check below purely in the screen plane.
        position.z = goalPosition.z;

        limitTime -= Time.deltaTime;

        // This is a timeout: after 10 seconds the coin pays the same reward even if it never
        // arrived.
        if (limitTime < 0)
        {
            scriptManager.gameManagerScript.AddMoney(25, canGetXP);
            scriptManager.effectManagerScript.EntryEffect(20);
            scriptManager.soundManagerScript.PlaySE(SoundManager.SE.COIN);
            Destroy(this.gameObject);
            return;
        }

        if (!isUp)
        {
            this.transform.rotation = Quaternion.Euler(0, 0, newRotationY);
            newRotationY += 200 * Time.deltaTime;

            if (position.y < floorPositionY)
            {
                startJumpPower *= 0.98f;
                movePower.y = startJumpPower;

                if (startJumpPower < boundNum)
                {
                    isUp = true;
                    this.transform.rotation = Quaternion.identity;
                }
            }
            // Horizontal drift shrinks by 1% per frame while bouncing.
            movePower.x *= 0.99f;
        }
        else
        {
            //ゴールに飛ばせる
            Vector3 direction = goalPosition - position;
            direction.Normalize();
            // Velocity gains 150 toward the goal every frame, on top of a direct 180 units per
            // second step. Gravity below still applies, but the pull soon outweighs it.
            movePower += direction * moveSpeed;

            position += direction * (moveSpeed * 1.2f) * Time.deltaTime;

            // Arrival counts within 40 units. The `canGetXP` flag set by `SetXPMode` is passed on
            // to `AddMoney`.
            if (Vector3.Distance(goalPosition, position) < 40)
            {
                scriptManager.gameManagerScript.AddMoney(25, canGetXP);
                scriptManager.effectManagerScript.EntryEffect(20);
                scriptManager.soundManagerScript.PlaySE(SoundManager.SE.COIN);
                Destroy(this.gameObject);
            }
        }

        movePower.y -= 800 * Time.deltaTime;
        position += movePower * Time.deltaTime;

        this.transform.position = position;
    }

    //going to XP
    public void SetXPMode(bool mode)
    {
        canGetXP = mode;
    }
}
