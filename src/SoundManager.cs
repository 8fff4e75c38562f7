using UnityEngine;

/// <summary>
/// Plays music and sound effects through AudioSources it adds to its own object in Awake: one for
/// BGM, eight used in rotation for ordinary effects, and one separate source that can be stopped on
/// its own. The object survives scene loads. On/Off and Set*Mode flip the flags that gate playback.
/// The enum values index BGM_Tbl and SE_Tbl, so each table needs a clip at every index that gets
/// played.
/// </summary>
public class SoundManager : MonoBehaviour {
	public enum BGM{
		MAIN,
		FEVER,
	};
	public enum SE {
		BUTTON_OK,
		BUTTON_CANCEL,
		DOOR_OPEN,
		DOOR_CLOSE,
		ORDER,
		ORDER_FIX,
		WASH,
		TALK_NORMAL,
		TALK_WORRIED,
		TALK_SUPRISED,
		TALK_QUESTION,
		TALK_PANIC,
		TALK_LAUGH,
		TALK_JOY,
		TALK_FEELDOWN,
		TALK_ANGRY,
		ZUKAN_PAGE,
		HELP_PAGE,
		COIN,
		PAY,
		TALK_HUKIDASHI_TAP,
		BUSY_TAP,
		JIN_FOOD,
		JIN_BUILD,
		JIN_FOOD_NEW,
		JIN_SHOP_LVUP,
		JIN_TALK_NEW,
		COOK,
		TITLE_LOGO,
	};
	public AudioClip[] BGM_Tbl = new AudioClip[1];
	public AudioClip[] SE_Tbl = new AudioClip[1];
	
	private bool canPlaySE = true;
	private bool canPlayBGM = true;
	
	private AudioSource sourceBGM;
	private AudioSource[] sourceSE = new AudioSource[SE_MAX];
	private AudioSource specialSE = new AudioSource();
	const int SE_MAX = 8;
	int	nowSE_Index = 0;

	// Use this for initialization
	void Awake () {
		sourceBGM = this.gameObject.AddComponent<AudioSource>();

		for(int i = 0; i < SE_MAX; i++){
			sourceSE[i] = this.gameObject.AddComponent<AudioSource>();
		}

		specialSE = this.gameObject.AddComponent<AudioSource>();

		DontDestroyOnLoad(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void PlaySE( SE seIndex ){
		if(canPlaySE == false){
			return;
		}
		// Rotating through eight sources lets up to eight effects overlap; the ninth call reuses
		// the first source, and PlayOneShot layers onto it rather than cutting it off.
		sourceSE[nowSE_Index].PlayOneShot( SE_Tbl[(int)( seIndex )] );
		nowSE_Index++;
		if(nowSE_Index >= SE_MAX) nowSE_Index = 0;
	}
	public void PlaySpecialSE( SE seIndex ){
		if(canPlaySE == false){
			return;
		}
		specialSE.PlayOneShot( SE_Tbl[(int)( seIndex )] );
	}
	public void StopSpecialSE(){
		specialSE.Stop();
	}
	// SE再生をOFF
	public void OffSE(){
		canPlaySE = false;
	}
	// SE再生をON
	public void OnSE(){
		canPlaySE = true;
	}

	public void SetSEMode(bool mode){
		canPlaySE = mode;
	}

	public void PlayBGM( BGM bgmIndex, bool isLoop = true){
		// Clip and loop are assigned before the mute check, so a later OnBGM or SetBGMMode(true)
		// plays the most recently requested track.
		sourceBGM.loop	= isLoop;
		sourceBGM.clip = BGM_Tbl[(int)(bgmIndex)];

		if(canPlayBGM == false){
			return;
		}
		sourceBGM.Play();
	}
	// BGM再生をOFF
	public void OffBGM(){
		canPlayBGM = false;
		sourceBGM.Stop();
	}
	// BGM再生をON
	public void OnBGM(){
		canPlayBGM = true;
		sourceBGM.Play();
	}
	public void SetBGMMode(bool mode){
		canPlayBGM = mode;
		if(canPlayBGM == true){
			sourceBGM.Play();
		}
		if(canPlayBGM == false){
			sourceBGM.Stop();
		}
	}
}
