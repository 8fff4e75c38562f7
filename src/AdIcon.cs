/*
 * Runs an ad icon on a timer. While `time` is below `entryTime`, the Image is hidden and the icon
 * sits at `localInitPosition`. Once `time` reaches `entryTime`, the Image is shown and the icon
 * glides toward `localMovePoint`. A valid Tap opens a copy of `windowObj` named AdPopWindow and
 * resets `time` to zero, which hides the icon again for the full `entryTime`. The timer and the
 * motion pause while the tutorial progress is not NONE.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdIcon : MonoBehaviour
{

    public GameObject windowObj;

    private GameObject windowData;
    private readonly Vector3 localMovePoint = new Vector3(248.5f, 376.5f, 0);
    private readonly Vector3 localInitPosition = new Vector3(352, 376.5f, 0);
    private float time = 150;
    private float entryTime = 300;
    private int minTime = 30;
    private int maxTime = 90;

    private bool isAdShow = true;

    // Use this for initialization
    void Start()
    {
        // Integer `Random.Range` excludes its upper bound, hence `maxTime + 1`. `time` starts
        // between 210 and 270, so the first appearance comes 30 to 90 seconds after Start.
        time = entryTime - Random.Range(minTime, maxTime + 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (scriptManager.tutorialManagerScript.GetProgress() != tutorialManager.PROGRESS.NONE)
        {
            return;
        }

        // `time` stops growing at `entryTime`, so the visible state lasts until Tap resets it.
        if (time < entryTime)
        {
            time += Time.deltaTime;
        }


        var position = this.transform.localPosition;

        if (time >= entryTime)
        {
            this.gameObject.GetComponent<Image>().enabled = true;
            Vector3 direction = localMovePoint - position;
            direction.Normalize();
            // The icon moves at 100 units per second; the snap below stops it once it is within
            // 2.5 units of the point.
            position += direction * 100 * Time.deltaTime;

            if (Vector3.Distance(position, localMovePoint) < 2.5f)
            {
                position = localMovePoint;
            }

            if (!isAdShow)
            {
                isAdShow = true;
            }
        }
        else
        {
            this.gameObject.GetComponent<Image>().enabled = false;
            position = localInitPosition;

            if (isAdShow)
            {
                isAdShow = false;
            }
        }

        this.transform.localPosition = position;
    }

    public void Tap()
    {
        // The tap is ignored while any window is open, a review or SNS window exists, or this
        // icon's own ad window is still alive.
        if (gameManager.windowOpen > 0)
        {
            return;
        }

        if (GameObject.Find("ReviewWindow(Clone)") != null)
        {
            return;
        }

        if (GameObject.Find("SnsWindow(Clone)") != null)
        {
            return;
        }

        if (windowData != null)
        {
            return;
        }

        if (time >= entryTime)
        {
            scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
            time = 0;
            // The window's x is shifted by the camera's x so that it appears in the current view.
            windowData = Instantiate(
                windowObj,
                windowObj.transform.position + new Vector3(Camera.main.transform.position.x, 0, 0),
                Quaternion.identity
                );
            windowData.name = "AdPopWindow";
            windowData.transform.SetParent(this.transform.parent
                );

        }
        // This runs once the guards pass, whether or not the time check above did.
        TalkingDataGA.ShowMidAD();
    }


}
