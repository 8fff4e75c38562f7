/*
 * Tracks the shop level from 1 to 30 by comparing the game manager's total money with cumulative
 * thresholds in shopLvValue. UpdateXP raises at most one level per call and refreshes the slider,
 * which shows progress from the previous threshold to the current one. Load replays UpdateXP until
 * it stops levelling. Only Lv is persisted.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopLvManager : MonoBehaviour {
	public Slider slider;
	public Text text;
	public Text expText;
	public GameObject levelUpInfo;

	private const int shopLvMax = 30;	//お店のレベルの最大値

	private int Lv = 1;
	public string prefix = "STR_SHOP_LV";

	/// <summary>
	/// Values are cumulative: entry Lv - 1 is the total needed to leave level Lv, and entry Lv - 2
	/// is where that level's bar starts.
	/// </summary>
	private int[] shopLvValue = new int[]{ 600, 1920, 4080, 7200 , 12240, 17640, 24840, 32490, 40590, 54270, 68670
						  , 83790, 102270, 121590, 141750, 171750, 202950, 235350, 273150, 312300, 352800, 399300, 456900
						  , 516300, 583620, 652920, 724200, 804120, 886200, 970440 };			//お店のレベルが上がるゲージのそれぞれの値
	// Use this for initialization
	void Start () {
		SetUI();
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void	SetUI(){
		// Example: at level 3 with a total of 2000, the max is 4080 - 1920 = 2160 and the value is
		// 2000 - 1920 = 80.
		slider.maxValue	= this.shopLvValue[Lv - 1] - GetBaseXP();
		slider.value	= scriptManager.gameManagerScript.GetTotalMoney() - GetBaseXP();

		text.text		= scriptManager.localizeManagerScript.GetString( prefix ) + Lv.ToString();
		expText.text	= scriptManager.gameManagerScript.GetTotalMoney().ToString() + " / " + this.shopLvValue[Lv - 1].ToString();
	}

	public bool UpdateXP(bool isLoad=false)
	{
		bool parameterUpFlag	= false;

		if ( scriptManager.gameManagerScript.GetTotalMoney() >= this.shopLvValue[Lv - 1] )
		{
			bool LvUpFlag = false;
			// At level 30 the threshold can still be met, but nothing changes and false is
			// returned, which is what ends the loop in Load.
			if (Lv < shopLvMax)
			{
				Lv += 1;
				parameterUpFlag	= true;
				LvUpFlag = true;
			}
			//レベルアップのエフェクト表示（ロード時は除外）
			if (LvUpFlag && !isLoad)
			{		
				scriptManager.effectManagerScript.EntryEffect( 21 );
				scriptManager.soundManagerScript.PlaySE( SoundManager.SE.JIN_SHOP_LVUP );

				GameObject levelupInfo = Instantiate( levelUpInfo );
				levelupInfo.transform.SetParent( GameObject.Find("Canvas").transform, false );
			}
			//前にあるかどうかの判定
			scriptManager.buildManagerScript.isNew();
			if ( parameterUpFlag )
			{
				scriptManager.cookPointManagerScript.AddMaxLife();
			}
		}

		SetUI();

		return ( parameterUpFlag );
	}

	//今のLvを返す
	public int GetLv()
	{
		return Lv;
	}

	public void MaxLevel()
	{
		Lv	= shopLvMax;
		scriptManager.gameManagerScript.totalMoney = 1940880;
		scriptManager.buildManagerScript.isNew();
		SetUI();
	}

	public int GetBaseXP()
	{
		if ( Lv == 1 )
		{
			return 0;
		}
		else
		{
			return this.shopLvValue[Lv - 2];
		}
	}

	public void Save()
	{
		PlayerPrefs.SetInt( "shopLvManagerLv", Lv );
	}

	public void Load()
	{
		if ( PlayerPrefs.HasKey( "shopLvManagerLv" ) )
		{
			Lv		= PlayerPrefs.GetInt( "shopLvManagerLv" );
			if ( Debug.isDebugBuild )
			{
				Debug.Log( "shopLV : " + Lv.ToString() );
			}

			//__ ロード時に経験値も加算する（レベルが上がる時はレベルごとに処理を行う）
			bool isLoad	= true;
			// Each call climbs one level. A total of 2000 from level 1 passes 600, then 1920, and
			// stops at level 3, calling AddMaxLife once per level and showing no effects.
			while ( UpdateXP( isLoad ) ){}

			SetUI();
		}
	}
}
