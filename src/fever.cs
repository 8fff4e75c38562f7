/*
 * Runs fever mode while its object exists, counting down from 15 seconds, filling a gauge,
 * spawning confetti at intervals and hiding the info object after 5 seconds. When the gauge fills,
 * it ends fever mode, switches back to the main BGM and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class fever : MonoBehaviour
{


    private bool isRevival;

    public Image gage;

    public GameObject confettiPrefab;
    public float confettiCreatetTime = 2;
    private float createCount;

    private float feverTimeMax = 15.0f;
    private float count = 15.0f;

    public GameObject infoObj;
    private float infoObjHideTime = 5.0f;
    // Use this for initialization
    void Start ()
    {

        scriptManager.soundManagerScript.PlayBGM(SoundManager.BGM.FEVER, true);
        // Load sets isRevival, so a restored count is kept here; Load has to run before Start for
        // that.
        if (!isRevival)
        {
            count = feverTimeMax;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Fill rises as count falls: count 7.5 gives 0.5; count can drop just below zero, pushing
        // fill past 1 and ending fever.
        gage.fillAmount = 1.0f - count / feverTimeMax;
        if (count >= 0.0f) {
            count -= Time.deltaTime;
        }
        if (gage.fillAmount >= 1)
        {
            scriptManager.gameManagerScript.QuitFeverMode();
            Destroy(this.gameObject);
            scriptManager.soundManagerScript.PlayBGM(SoundManager.BGM.MAIN, true);
        }

        if (createCount >= confettiCreatetTime) {
            Instantiate(confettiPrefab, Vector3.zero, Quaternion.identity);
            createCount = 0;
        }

        createCount += Time.deltaTime;

        // Counts down once, and the info object is hidden the first frame it goes below zero.
        if (infoObjHideTime > 0.0f) {
            infoObjHideTime -= Time.deltaTime;
            if(infoObjHideTime < 0.0f){
                infoObj.SetActive(false);
            }
        }
    }

    public void SetNowTime(float time) {
        count = time;
    }

    public void Save()
    {
        PlayerPrefs.SetFloat("feverSliderValue", count);
    }

    public void Load()
    {
        count = PlayerPrefs.GetFloat("feverSliderValue");
        isRevival = true;
    }
}
