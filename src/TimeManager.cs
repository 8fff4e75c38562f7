using UnityEngine;
using System;

/// <summary>
/// Tracks real clock time in DateTime ticks and turns tick differences into game seconds multiplied
/// by the factor of the selected TimeSpeed mode. Every frame, Update reloads that factor and sets
/// Time.timeScale from a second table, so inspector changes take effect immediately. Timestamps are
/// stored in PlayerPrefs as decimal strings. Most methods first check that Awake has run and pause
/// the editor if it has not.
/// </summary>
public class TimeManager : MonoBehaviour {
	[System.Serializable]
	public enum TimeSpeed{
		x1 = 0,			// 1倍速
		x10sec = 1,		// 10秒
		x1min = 2,		// 1分
		x3min = 3,		// 3分
		x5min = 4,		// 5分
		x10min = 5,		// 10分
		x15min = 6,		// 15分
		x30min = 7,		// 30分
		x60min = 8,		// 60分
		x120min = 9,	// 120分
		x180min = 10,	// 180分
	};

	private long beginTime;
	private bool isAwake = false;
	public  TimeSpeed timeSpeedMode;
	private double timeSpeed = 1.0;
	/// <summary>
	/// Indexed by the TimeSpeed value, so both tables must stay at eleven entries in enum order.
	/// </summary>
	private double[] timeSpeedTable = new double[]{
		1.0,	// 1倍速
		10.0,	// 10秒
		60.0,	// 1分
		180.0,	// 3分
		300.0,	// 5分
		600.0,	// 10分
		900.0,	// 15分
		1800.0,	// 30分
		3600.0,	// 1時間
		7200.0,	// 2時間
		10800.0	// 3時間
	};

	private float[] timeScaleTable = new float[]{
		1.0f,	// 1倍速
		5.0f,	// 10秒
		10.0f,	// 1分
		15.0f,	// 3分
		20.0f,	// 5分
		20.0f,	// 10分
		20.0f,	// 15分
		20.0f,	// 30分
		20.0f,	// 1時間
		20.0f,	// 2時間
		20.0f	// 3時間
	};

	// Use this for initialization
	void Awake () {
		beginTime = System.DateTime.Now.Ticks;
		isAwake = true;
	}

	// Use this for initialization
	void Start () {
		timeSpeed = timeSpeedTable[(int)(timeSpeedMode)];
	}
	
	// Update is called once per frame
	void Update () {
		timeSpeed = timeSpeedTable[(int)(timeSpeedMode)];
		Time.timeScale = timeScaleTable[(int)(timeSpeedMode)];
	}

	void AwakeTest(){
		if(isAwake == false){
			Debug.Log("Dont Awake!!!!!");
			// Debug.Break pauses the editor when a time method runs before Awake.
			Debug.Break();
		}
	}

	/// <summary>
	/// 現在時刻を取得する
	/// </summary>
	/// <returns>現在時刻 [Ticks]</returns>
	public	long GetNowTime(){
		AwakeTest();
		return System.DateTime.Now.Ticks;
	}
	public	long GetNowTimeAddSec(double sec){
		AwakeTest();
		return System.DateTime.Now.AddSeconds(sec).Ticks;
	}
	/// <summary>
	/// 経過時間を取得する
	/// </summary>
	/// <param name="start">開始時間 [Ticks]</param>
	/// <param name="to">比較対象時間 [Ticks];</param>
	/// <returns>経過時間 [秒]</returns>
	public	double GetElapseSec(long start, long to){
		AwakeTest();
		// A tick is 100 ns, so the division yields seconds. For example, 25,000,000 ticks becomes
		// 2.5, and in x1min mode (factor 60) the result is 150.
		double elapseSec = (to - start) / 10000000.0;
		return elapseSec * timeSpeed;
	}
	public	double GetElapseSec(long start){
		AwakeTest();
		double elapseSec = (System.DateTime.Now.Ticks - start) / 10000000.0;
		return elapseSec * timeSpeed;
	}
	public	double GetTimeSpeed(){
		return timeSpeedTable[(int)(timeSpeedMode)];
	}

	// セーブされた時間を保存する
	public	void	SaveTime(string key, long time){
		AwakeTest();
		PlayerPrefs.SetString(key, time.ToString());
	}
	
	// 保存された時間を読み込む
	public	long	LoadTime(string key){
		AwakeTest();
		// The key must already be saved: a missing key yields an empty string, which
		// Convert.ToInt64 cannot parse.
		return Convert.ToInt64(PlayerPrefs.GetString(key));
	}
}
