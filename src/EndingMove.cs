/*
 * Plays a one-shot ending sequence as a small state machine. It fades the background image in,
 * waits about 0.7 seconds, fades the text image in, then waits for a mouse-button release. After
 * that it fades both images out and destroys this object. Each frame Update copies both colors,
 * changes only their alpha for the current stage, and writes them back at the end.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndingMove : MonoBehaviour {

    public Image endingBg;
    public Image endingText;

    public float fadeInSpeed = 0.5f;
    public float fadeOutSpeed = 1.0f;

    /// <summary>
    /// Stage of the sequence, from 0 to 4; a stage only moves forward, through state++.
    /// </summary>
    private int state = 0;

    float waitCount = 0.0f;



    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        Color bgColor = endingBg.color;
        Color textColor = endingText.color;

        switch (state)
        {
            case 0:

                bgColor.a += fadeInSpeed * Time.deltaTime;
                if (bgColor.a >= 1.0f)
                {
                    bgColor.a = 1.0f;
                    state++;
                }

                break;
            case 1:

                // waitCount keeps growing while the text fades in; it only delays the start of
                // that fade by 0.7 seconds.
                waitCount += Time.deltaTime;
                if (waitCount > 0.7f)
                {
                    textColor.a += fadeInSpeed * Time.deltaTime;
                    if (textColor.a >= 1.0f)
                    {
                        textColor.a = 1.0f;
                        state++;
                    }
                }

               break;
            case 2:
                if (Input.GetMouseButtonUp(0))
                {
                    state++;
                }

                break;
            case 3:

                bgColor.a -= fadeOutSpeed * Time.deltaTime;
                textColor.a -= fadeOutSpeed * Time.deltaTime;

                // Only the text alpha ends this stage; both alphas start this stage clamped at 1
                // and fall at the same speed, so they reach zero together.
                if (textColor.a <= 0.0f)
                {
                    textColor.a = 0.0f;
                    state++;
                }

                break;
            case 4:

                Destroy(gameObject);

                break;
        }

        // Color is a struct, so the edits above take effect only when the copies are assigned back
        // here.
        endingBg.color = bgColor;
        endingText.color = textColor;

    }
}
