/*
 * Tracks eating progress and draws it as a gauge up to 41 units wide that grows from its left
 * edge. AddEatTime and AddFinishTime add to elapsed and required time and resize the gauge. Only
 * AddEatTime clears isEating, once elapsed time reaches required time. loadTime sets both values
 * directly without touching the gauge or isEating.
 */
using UnityEngine;
using UnityEngine.UI;

public class eatTimer : MonoBehaviour
{
    private float eatTime;                      //食事中の時間
    private float eatFinishTime;                //食事の完了時間
    private const float gaugeLength = 41.0f;    //ゲージの満タンの時
    public Image gauge;
    bool isEating = true;

    // Use this for initialization
    void Awake ()
    {
        eatTime = 0;
        eatFinishTime = 0;
    }
    
	// Use this for initialization
	void Start ()
    {
		    
	}

	// Update is called once per frame
	void Update ()
    {
	
	}

    //外部から食事の時間を追加するときはこの関数かAddFinishTime関数を使う
    public void AddEatTime( float addEatTime )
    {
        eatTime += addEatTime;
        // The ratio is capped at 1, so 3 of 6 seconds gives a width of 20.5, and going past the
        // finish time keeps the gauge at 41.
        float length = Mathf.Min( (eatTime / eatFinishTime), 1.0f ) * gaugeLength;

        RectTransform rect = gauge.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2( length, 7.0f );
        // With a centered pivot, moving x by (length - 41) / 2 keeps the left edge fixed; a width
        // of 20.5 gives x = -10.25.
        rect.localPosition = new Vector3( ( length - gaugeLength ) / 2.0f, rect.localPosition.y,rect.localPosition.z );

        if( eatTime >= eatFinishTime )
        {
            // Nothing in this class sets it back to true.
            isEating = false;
        }
    }

    //外部から食事の完了時間を追加するときはこの関数かAddEatTime関数を使う
    public void AddFinishTime(float finishTime)
    {
        eatFinishTime += finishTime;
        float length = Mathf.Min((eatTime / eatFinishTime), 1.0f) * gaugeLength;

        RectTransform rect = gauge.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(length, 7.0f);
        rect.localPosition = new Vector3((length - gaugeLength) / 2.0f, rect.localPosition.y, rect.localPosition.z);
    }

    //これは不要なので一応用意してるだけ
    public float GetEatTime()
    {
        return (eatTime);
    }

    //この値を利用してstartplaceからstand等に移動させる
    public float GetEatFinishTime()
    {
        return (eatFinishTime);
    }
    /// <summary>
    /// Replaces both values instead of adding to them.
    /// </summary>
    public void loadTime(float addEatTime, float addfinishTime)
    {
        eatTime = addEatTime;
        eatFinishTime = addfinishTime;
    }
}
