/*
 * Runs one timed job at a time, measured against wall-clock time from TimeManager. StartExec loads
 * a template from execInfoList and records a start time. Each frame, DoExec counts the whole
 * spanBase periods that have passed and sends execObject one Exec message per period. A one-shot
 * job finishes once its time is reached; a looping job restarts its period. Load restores a saved
 * job and catches up on missed periods.
 */
using System;
using UnityEngine;

public class ExecManager : MonoBehaviour
{
    private TimeManager timeManagerScript;
    public GameObject execObject;
    public double elapse = 0.0f;

	[System.Serializable]
	public class ExecInfo
	{
		public int    id;
		public double time;
		public int    cost;
		public int    level;
		public double spanBase;
		public int    count;
		public long   startTime;
		public bool   isFinish;
		public bool   isLoop;
	}

	/// <summary>
	/// This is a reference, not a copy: ExecInfo is a class, so after StartExec or SetExecID,
	/// changes made here also change the matching execInfoList entry.
	/// </summary>
	public ExecInfo execInfoNow;

    public const int EXEC_LIST_MAX = 10;
	public ExecInfo[] execInfoList = new ExecInfo[ EXEC_LIST_MAX ];
    void Awake()
    {
        timeManagerScript = GameObject.Find("TimeManager").GetComponent<TimeManager>();
        // Marks the job as finished, so Update does nothing until StartExec is called.
        execInfoNow.isFinish = true;
    }

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        DoExec();
	}

	public void DoExec( bool isLoad = false )
    {
		// A finished job is re-evaluated only during a load catch-up.
		if( execInfoNow.isFinish && !isLoad )
        {
			return;
		}

		double elapseSec = timeManagerScript.GetElapseSec(execInfoNow.startTime);
		// A one-shot job stops counting at its end time, so no period after that time is ever
		// fired.
		if( elapseSec >= execInfoNow.time && !execInfoNow.isLoop )
        {
			elapseSec = execInfoNow.time;
		}

		//処理タイミング判定
		double beforeExecTime = GetCount() * GetSpanBase(); //今まで行ってきた処理時間
		elapse = elapseSec - beforeExecTime; //何秒経っているか
		double elapseTemp = elapse; //実際の経過時間 どこまでやってきたか？の判定用
		if( GetSpanBase() != 0 )
		{
			int overCount = (int)( elapse / GetSpanBase() ); //何度も処理してる場合はオーバライドとして処理を継続
			//この時点でelapseがBaseSecondを超えていた場合はここで処理回数を計算できてよい
			elapseTemp = elapse - ( overCount * GetSpanBase() );
			while( overCount > 0 )
			{
				SetCount( GetCount() + 1 );
				overCount--;
				if( execObject != null )
				{
					// During a load the message is ExecFromLoad instead of Exec; in both cases
					// count rises once per period.
					if( isLoad )
					{
						execObject.SendMessage("ExecFromLoad");
						continue;
					}
					else
					{
						execObject.SendMessage("Exec");
					}
				}
			}
		}
		
		//終了判定
		if( !execInfoNow.isLoop )
		{
			if( elapseSec >= execInfoNow.time )
			{
				execInfoNow.isFinish = true;
			}
		}
		else
		{
			// A looping job resets its count and start time once a full period has passed. On
			// load, the start is moved back by the leftover seconds (5 in the example above), so
			// the partial period carries over.
			if( elapse >= GetSpanBase() )
			{
				SetCount(0);
				execInfoNow.startTime = timeManagerScript.GetNowTime();
				if( isLoad )//もし、ロードだったら保存時間と読み込み時間の差を開始時間させる感じ
				{
					Debug.Log("Over time" + elapseTemp.ToString() );
					long pre = execInfoNow.startTime;
					execInfoNow.startTime = timeManagerScript.GetNowTimeAddSec( -elapseTemp );//あらかじめ終わっている秒数を引いておいてあげる
					long after = execInfoNow.startTime;
					Debug.Log("Diff = " + ( after - pre ) );
				}
			}
		}
    }

	public int GetID()
	{
		return execInfoNow.id;
	}
	
	public double GetTime()
	{
		return execInfoNow.time;
	}
	public double GetTime( int execInfoIndex )
	{
		return execInfoList[ execInfoIndex ].time;
	}
	
	public int GetCost()
	{
		return execInfoNow.cost;
	}
	public int GetCost( int execInfoIndex )
	{
		return execInfoList[ execInfoIndex ].cost;
	}
	
	public int GetLevel()
	{
		return execInfoNow.level;
	}
	
	public double GetSpanBase()
	{
		return execInfoNow.spanBase;
	}
	
	public int GetCount()
	{
		return execInfoNow.count;
	}
	public void SetCount( int count )
	{
		execInfoNow.count = count;
	}
	
	public void StartExec( int id )
    {
		execInfoNow = execInfoList[id];
		execInfoNow.isFinish = false;
		execInfoNow.count    = 0;
		execInfoNow.startTime = timeManagerScript.GetNowTime();
	}

	public void SetExecID( int id )
	{
		// Switches to another template, keeping the current finished state and restarting the
		// clock; the new entry's count is left unchanged.
		bool isFinish = execInfoNow.isFinish;
		execInfoNow = execInfoList[id];
		execInfoNow.isFinish = isFinish;
		execInfoNow.startTime = timeManagerScript.GetNowTime();
	}

	public int GetExecID()
	{
		// Returns -1 while no job is running.
		if( !execInfoNow.isFinish )
		{
			return execInfoNow.id;
		}
		//Finish
		return -1;
	}

	public bool IsFinish()
	{
		return execInfoNow.isFinish;
	}

	public float GetElapseSec( )
	{
		return (float)timeManagerScript.GetElapseSec(execInfoNow.startTime);
	}

	public double GetElapseSecFromEnd()
	{
		double ret = 0.0;
		// Returns 0 while the job is running; after it finishes, returns the seconds elapsed
		// beyond the job's time.
		if( execInfoNow.isFinish )
		{
			ret = GetElapseSec();
			ret -= execInfoNow.time;
		}
		return ret;
	}
	
	public void SetExecObject( GameObject obj )
	{
		execObject = obj;
	}

	private void Disp()
	{
		Debug.Log(this.gameObject.name + "id : " + execInfoNow.id );
		Debug.Log(this.gameObject.name + "time : " + execInfoNow.time );
		Debug.Log(this.gameObject.name + "cost : " + execInfoNow.cost );
		Debug.Log(this.gameObject.name + "level : " + execInfoNow.level);
		Debug.Log(this.gameObject.name + "spanBase : " + execInfoNow.spanBase );
		Debug.Log(this.gameObject.name + "count : " + execInfoNow.count );
		Debug.Log(this.gameObject.name + "startTime : " + execInfoNow.startTime );
		Debug.Log(this.gameObject.name + "isFinish : " + execInfoNow.isFinish );
		Debug.Log(this.gameObject.name + "isLoop : " + execInfoNow.isLoop );
	}

	public void Save()
    {
		PlayerPrefs.SetInt(	  this.gameObject.name + "ID",			execInfoNow.id);
		// The doubles, the long start time and the bools are stored as strings, since PlayerPrefs
		// holds only int, float and string. Keys are prefixed with the object name, so each
		// manager saves separately.
		PlayerPrefs.SetString(this.gameObject.name + "TIME",		Convert.ToString(execInfoNow.time));
		PlayerPrefs.SetInt(	  this.gameObject.name + "COST",		execInfoNow.cost);
		PlayerPrefs.SetInt(	  this.gameObject.name + "LEVEL",		execInfoNow.level);
		PlayerPrefs.SetString(this.gameObject.name + "SPANBASE",	Convert.ToString(execInfoNow.spanBase));
		PlayerPrefs.SetInt(	  this.gameObject.name + "COUNT",		execInfoNow.count);
		PlayerPrefs.SetString(this.gameObject.name + "STARTTIME",	Convert.ToString(execInfoNow.startTime));
		PlayerPrefs.SetString(this.gameObject.name + "ISFINISH",	Convert.ToString(execInfoNow.isFinish));
		PlayerPrefs.SetString(this.gameObject.name + "ISLOOP",		Convert.ToString(execInfoNow.isLoop));
	}
	
	public void Load()
    {
		// Without a saved ID, the current job is left untouched; otherwise the restored job is
		// caught up by DoExec(true).
		if( !PlayerPrefs.HasKey(this.gameObject.name + "ID") )
		{
			return;
		}


		execInfoNow.id			= PlayerPrefs.GetInt(this.gameObject.name + "ID");
		execInfoNow.time		= Convert.ToDouble(PlayerPrefs.GetString(this.gameObject.name + "TIME"));
		execInfoNow.cost		= PlayerPrefs.GetInt(this.gameObject.name + "COST");
		execInfoNow.level		= PlayerPrefs.GetInt(this.gameObject.name + "LEVEL");
		execInfoNow.spanBase	= Convert.ToDouble(PlayerPrefs.GetString(this.gameObject.name + "SPANBASE"));
		execInfoNow.count		= PlayerPrefs.GetInt(this.gameObject.name + "COUNT");
		execInfoNow.startTime	= Convert.ToInt64(PlayerPrefs.GetString(this.gameObject.name + "STARTTIME"));
		execInfoNow.isFinish	= Convert.ToBoolean(PlayerPrefs.GetString(this.gameObject.name + "ISFINISH"));
		execInfoNow.isLoop		= Convert.ToBoolean(PlayerPrefs.GetString(this.gameObject.name + "ISLOOP"));
		DoExec( true );//ロードのとき
	}
}
