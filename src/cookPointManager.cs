/*
 * Tracks cook points that refill over time and shows them on a slider and two texts. While lifeNow
 * is below lifeMax, Update adds scaled frame time to nowTime; each time nowTime reaches addOneTime
 * it grants one point, plays effect 22 and resets any open food window. setText redraws the
 * countdown and the count after every change. subLife does not check the balance, so callers
 * compare with canCook first. Save and Load persist lifeMax and lifeNow in PlayerPrefs, and both
 * AddMaxLife and Load cap lifeMax at 44.
 */
using UnityEngine;
using UnityEngine.UI;

public class cookPointManager : MonoBehaviour
{
	public float nowTime = 0.0f;
	public float addOneTime = 30.0f;	//1回復するまでの時間
	public int lifeMax = 15;
	public int lifeNow = 15;
	public Text recoverTimeText;		//回復時間テキスト
	public Text lifeText;				//料理ポイント上のテキスト(料理ポイント・回復まで)
	public Slider slider;
    private bool isLifeDebug;

	// Use this for initialization
	void Start ()
    {
        setText();
        // Needs an active scene object named hpExecManager with an ExecManager component, since
        // the Find result is used without a null check.
        GameObject.Find("hpExecManager").GetComponent<ExecManager>().StartExec(0);
	}

	// Update is called once per frame
	void Update ()
    {
		if( lifeNow < lifeMax )
        {
            // recoverLifeSpeed scales the refill rate; at speed 2, a 30-second point takes 15 real
            // seconds.
            nowTime += Time.deltaTime * gameManager.recoverLifeSpeed;
			if (nowTime >= addOneTime)
            {
				lifeNow++;
                scriptManager.effectManagerScript.EntryEffect(22);
                // Time past addOneTime is dropped, not carried over, so a long frame grants at
                // most one point.
                nowTime = 0.0f;
				slider.value = lifeNow;
				GameObject obj = GameObject.Find ("foodWindow");
				if( obj != null )
                {
					// GameObject.Find only sees active objects, so this is skipped when no food
					// window is open.
					obj.GetComponent<foodWindow> ().Reset();
				}
			}
			setText ();
		}
	}

	public void setText()
    {
	//残り時間計算
		int recoverTime = ((lifeMax - lifeNow) * (int)addOneTime) - (int)nowTime;
		int min = recoverTime / 60;
		// 75 seconds splits into min 1 and sec 15, which shows as "01:15".
		int sec = recoverTime - (min * 60);

	//(%)D2　2桁
		recoverTimeText.text = string.Format( "{0:D2}", min ) + ":" + string.Format( "{0:D2}", sec );

		// D2 pads to at least two digits, so 7 of 15 shows as "07/15".
		lifeText.text = string.Format( "{0:D2}", lifeNow ) + "/" + string.Format( "{0:D2}", lifeMax );

		slider.maxValue = lifeMax;
		slider.value = lifeNow;
	}

	public bool canCook( int needLife )
    {
		if( lifeNow < needLife )
        {
			return false;
		}
		return true;
	}

	public void subLife( int needLife )
    {
        // In no-life mode, spending is ignored, so points stay at the maximum that SetNoLifeMode
        // filled.
        if (isLifeDebug) return;
		lifeNow -= needLife;
		setText ();
		slider.maxValue = lifeMax;
		slider.value = lifeNow;
	}

	public void FullRecover()
    {
        lifeNow = lifeMax;
        nowTime = 0.0f;
        setText();
        scriptManager.effectManagerScript.EntryEffect(23);
	}

    public void AddMaxLife()
    {
        lifeMax += 1;
        lifeMax = Mathf.Min(lifeMax, 44);
        // Raising the maximum also refills every point and plays effect 23.
        FullRecover();
    }

    public void SetNoLifeMode()
    {
        isLifeDebug = true;
        FullRecover();
    }

    private void Exec()
    {
    }

    /// <summary>
    /// Grants one point the same way Update does, but plays no effect, and does nothing when
    /// already full.
    /// </summary>
    private void ExecFromLoad()
    {
        if (lifeNow < lifeMax)
        {
            lifeNow += 1;
            nowTime = 0.0f;
            slider.value = lifeNow;
            GameObject obj = GameObject.Find("foodWindow");
            if (obj != null)
            {
                obj.GetComponent<foodWindow>().Reset();
            }
            setText();
        }
    }

    public void Save()
    {
		PlayerPrefs.SetInt( "lifeMax", lifeMax );
		PlayerPrefs.SetInt( "lifeNow", lifeNow );
	}

	public void Load()
    {
		// Only the lifeMax key is checked, and lifeNow is read on the assumption that Save stored
		// both. The 44 cap applies to lifeMax only.
		if( PlayerPrefs.HasKey( "lifeMax" ) == true )
        {
			lifeMax = PlayerPrefs.GetInt( "lifeMax" );
			lifeNow = PlayerPrefs.GetInt( "lifeNow" );
			lifeMax = Mathf.Min( lifeMax, 44 );
		}
		// Runs even with no saved data, so the UI shows the inspector values.
		setText ();
	}
}
