/*
 * Keeps the current weekday and per-day visit counts, and shows a countdown to the next day
 * change. Update reads the timer from weekExecManager every frame. DayChange moves to the next day
 * and refreshes dayText. Save and Load keep the day by its enum name.
 */
using UnityEngine;

public class weekManager : MonoBehaviour {
	public const int WEEK_DAY = 7;

	public enum	DAY{
		Monday		= 0,
		Tuesday		= 1,
		Wednesday	= 2,
		Thursday	= 3,
		Friday		= 4,
		Saturday	= 5,
		Sunday		= 6,
		ALL			= 7
	};
	public	DAY		nowDay;
	public	int		time;
	public	string[]weekString = new string[WEEK_DAY];

	public	int[]	dayProgressNum = new int[WEEK_DAY];

	private	GameObject	nextDayTimeText;
	private	int			progressTime;

	void Awake()
	{
		for ( int i = 0; i < WEEK_DAY; i++ )
		{
			// Replaces each key with its localized text in place, so weekString must hold keys at
			// Awake and holds display text afterwards.
			weekString[i] = scriptManager.localizeManagerScript.GetString( weekString[i] );
		}
	}

	// Use this for initialization
	void Start () {
		nextDayTimeText = GameObject.Find("nextDayTimeText");
	}
	
	// Update is called once per frame
	void Update () {
		time	= ( int )( scriptManager.weekExecManagerScript.GetTime( 0 ) - scriptManager.weekExecManagerScript.GetElapseSec() );
		int hour = time / 3600;
		// Example: 3725 seconds gives hour 1, min 2 and sec 5, shown as 01:02:05.
		int min  = ( time - hour * 60 * 60 ) / 60;
		int sec  = time - ( hour * 60 * 60 + min * 60 );
		string nextDayTime = hour.ToString("D2") + ":" + min.ToString("D2") + ":" + sec.ToString("D2");
		nextDayTimeText.SendMessage("SetText", nextDayTime);
	}
	
	private void DayChange()
	{
		int dayIndex = (int)nowDay;
		dayIndex++;
		// Sunday (6) wraps to Monday (0).
		if( dayIndex >= WEEK_DAY )
		{
			dayIndex = 0;
		}
		
		// Counts arrivals at the new day, not departures from the old one.
		dayProgressNum[dayIndex]++;
		
		nowDay = (DAY)dayIndex;
		GameObject.Find( "dayText" ).SendMessage( "SetText", weekString[( int )nowDay] );
	}

	private void Exec()
	{
		DayChange();
	}

	private void ExecFromLoad()
	{
		this.progressTime++;
		DayChange();
	}

	public void ResetDayProgress()
	{
		for ( int i = 0; i < this.dayProgressNum.Length; i++ )
		{
			this.dayProgressNum[i] = 0;
		}

		// After the reset, the current day starts with a count of one.
		this.dayProgressNum[( int )nowDay]++;
	}

	public int GetDayNowIndex()
	{
		return ( ( int )this.nowDay );
	}

	public int GetProgressTime()
	{
		return ( this.progressTime );
	}

	public void Save()
	{
		PlayerPrefs.SetString("nowDay", nowDay.ToString());
	}
	
	public void Load()
	{
		if ( PlayerPrefs.HasKey( "nowDay" ) )
		{
			this.nowDay	= ( DAY ) System.Enum.Parse(typeof(DAY), PlayerPrefs.GetString("nowDay"));
			GameObject.Find( "dayText" ).SendMessage( "SetText", weekString[( int )nowDay] );
		}
		else
		{
			// With no saved day, the timer is started fresh and nowDay keeps its current value.
			scriptManager.weekExecManagerScript.StartExec( 0 );
			nextDayTimeText = GameObject.Find( "nextDayTimeText" );
			GameObject.Find( "dayText" ).SendMessage( "SetText", weekString[( int )nowDay] );
		}
	}
}
