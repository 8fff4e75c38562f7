/*
 * Holds the player's money and settings, grants rewarded-video and lottery prizes, and drives
 * saving and loading of the whole game. Start calls AllLoad, which restores this object first and
 * then the managers reached through scriptManager. It then rebuilds customers and seat bookings,
 * and adds customers for the minutes passed since the stored endTime. Pausing or quitting calls
 * AllSave, which writes the same managers back to PlayerPrefs; pausing also schedules local
 * notifications. The lottery keeps its cooldown in PlayerPrefs as a year, a month and a
 * day-of-month seconds count, and CY_ShowRewardTiLi must run before My_Lottery because both use
 * the public index field.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class gameManager : MonoBehaviour {
	public GameObject recoverInfo;
	/// <summary>
	/// Static multipliers read by other scripts; AddShopItem overwrites them with the matching
	/// shopButton values whenever an item is applied.
	/// </summary>
	public static int XpRate = 1;
	public GameObject buildInfoUI;
	public static float recoverLifeSpeed = 1.0f;
	public static float feverSpeedRate = 1.0f;
	/// <summary>
	/// money is the spendable balance; totalMoney only grows through AddMoney with addXP and feeds
	/// the shop-level XP. Both are capped at MONEYMAX.
	/// </summary>
	public int money;
	public int totalMoney;

	/// <summary>
	/// Weights for GetPresent's random pick, indexed by prize: 0 fever, 1 coin generator, 2 full
	/// recovery.
	/// </summary>
	public int[] adPresentWeight;

	[Multiline]
	public	string[] addInfomation = new string[3];

	public static int windowOpen = 0;	
	/// <summary>
	/// Ownership per shop item, persisted as strings under hasShopItem0 to hasShopItem2; static, so
	/// it is shared by every gameManager instance.
	/// </summary>
	public static bool[] hasShopItem = new bool[3];

	public const int MONEYMAX = 9999999;
	
	public UnityEngine.UI.Text moneyText;

	/// <summary>
	/// Set by OnIsReview and saved; once it is true, Load skips the review prompt.
	/// </summary>
	bool isReview;

	public string iosStoreUrl;
	public string androidStorUrl;
	public string tosUrl;
	public string sctUrl;
	public string privacyPolicyUrl;

	/// <summary>
	/// Set by AllLoad; until then AllSave writes nothing, so a save before loading cannot replace
	/// stored data with defaults.
	/// </summary>
	bool isLoad;

	/// <summary>
	/// Defaults used until Load finds a saved isBgm key.
	/// </summary>
	private bool isBgm = true;
	private bool isSe = true;
	private bool isPush = true;

	public bool isFeverMode;
	public GameObject ferverPrefab;
	public GameObject coinGeneratePrefab;
	public GameObject coinObj;

	public GameObject reviewPrefab;
	/// <summary>
	/// Number of counted loads after which Load shows the review prompt.
	/// </summary>
	public int reviewTiming = 4;
	int reviewCount;

	private const int backGroundCustomerTime = 30; //バックグラウンドで客を生成する分間隔


	/// <summary>
	/// Index of the customer being rebuilt inside AllLoad, or -1 at all other times; read through
	/// isNowLoading.
	/// </summary>
	int nowLoading = -1;

	/// <summary>
	/// Scene objects shown for owned shop items, indexed like hasShopItem.
	/// </summary>
	public GameObject[] shopItem = new GameObject[3];

	private shop MYSHOP = new shop();

	void Awake()
	{
		// On the very first run, the cooldown stamp is stored 270 seconds in the past, so GetNowS
		// sees 270 elapsed and the first lottery wait is 300 - 270 = 30 seconds.
		if (PlayerPrefs.GetInt ("isfirstgame01") == 0) {
			PlayerPrefs.SetInt ("saveY01", System.DateTime.Now.Year);
			PlayerPrefs.SetInt ("saveM01", System.DateTime.Now.Month);
			PlayerPrefs.SetInt ("s202", GetNowSS()-270);
			PlayerPrefs.SetInt ("isfirstgame01", 1);
		}
	}
	// Use this for initialization
	void Start () {


		AllLoad();
		nowLoading = -1;
		moneyText.text = money.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		// Ticks the lottery countdown text every frame.
		MyCDController ();

		// The ad controller raises hasReward; clearing it before GetPresent makes each raise pay
		// out one present.
		if (scriptManager.AdMobMediationControllerScript.hasReward) {
			scriptManager.AdMobMediationControllerScript.hasReward = false;
			scriptManager.gameManagerScript.GetPresent ();
		}
		
	}


	/// <summary>
	/// Adds to the balance, clamped at MONEYMAX, e.g. 9999990 plus 20 stays 9999999. With addXP
	/// false only money changes; otherwise totalMoney grows by the same clamped amount and the shop
	/// level recomputes XP.
	/// </summary>
	public void AddMoney(int add,bool addXP = true)
	{
		money += add;
		money = Mathf.Min(money,MONEYMAX);
		moneyText.text = money.ToString();

		if(addXP == false)
			return;

		totalMoney += add;
		totalMoney = Mathf.Min(totalMoney,MONEYMAX);
		scriptManager.shopLvManagerScript.UpdateXP(false);
		
		return;
	}

	/// <summary>
	/// Removes money but not below zero, e.g. 50 minus 80 leaves 0. totalMoney is untouched.
	/// </summary>
	public void SubMoney(int sub)
	{
		money -= sub;
		money = Mathf.Max(money,0);
		moneyText.text = money.ToString();
		
		return;
	}

	public int GetTotalMoney()
	{
		return totalMoney;
	}

	/// <summary>
	/// Shows the item and applies its multiplier on every call, reloads included. Only the first
	/// gain marks it owned and saves it. The build sound, effect and info panel follow only when
	/// inGame is true and the tutorial has ended; Load passes false to restore silently.
	/// </summary>
	public void AddShopItem( int index ,bool inGame = true )
	{
		shopItem[index].SetActive(true);	
		
		switch( index )
		{
		case 0://回復時間アイテム
			gameManager.recoverLifeSpeed = shopButton.recoverLifeSpeed;			
			break;
		case 1://XP倍率
			gameManager.XpRate = shopButton.XpRate;
			break;
		case 2://フィーバー客発生時間短縮
			gameManager.feverSpeedRate = shopButton.feverSpeedRate;
			break;
		}


		//初だったらInfomationを出す
		if( hasShopItem[index] )
			return;

		// Stored as the text from bool.ToString, which Load reads back with bool.Parse.
		hasShopItem[index] = true;
		PlayerPrefs.SetString("hasShopItem" + index, hasShopItem[index].ToString() );

		//チュートリアル中は出さない
		if( scriptManager.tutorialManagerScript.GetProgress() != tutorialManager.PROGRESS.NONE )
			return;

		if (inGame) {

						scriptManager.soundManagerScript.PlaySE (SoundManager.SE.JIN_BUILD);
						scriptManager.effectManagerScript.EntryAddBuildEffect (shopItem [index].transform.position);
						GameObject info = Instantiate (buildInfoUI);
						info.GetComponent<buildInfomation> ().SetText (scriptManager.localizeManagerScript.GetString (addInfomation [index]));
						// Passing false keeps the panel's local layout under Canvas instead of its
						// world position.
						info.transform.SetParent (GameObject.Find ("Canvas").transform, false);
				}
	
		return;
	}

	/// <summary>
	/// Spawns one coin per shop level, e.g. level 3 gives three, at x within 100 units of the
	/// camera and y within 200 of zero, each with XP mode off.
	/// </summary>
	public void GetCoin()
	{
		for( int i = 0 ; i < scriptManager.shopLvManagerScript.GetLv() ; ++i )
		{
			GameObject obj = Instantiate( coinObj , new Vector3( Camera.main.transform.position.x + UnityEngine.Random.Range( -100.0f ,100.0f ) ,  UnityEngine.Random.Range(-200.0f ,200.0f)  ,0  ) , Quaternion.identity);
			obj.transform.SetParent( GameObject.Find("Canvas").transform );
			obj.GetComponent<GoldHorn>().SetXPMode( false );
		}
	}

	public void GetPresent()
	{
		// The first reward ever, when no fever key exists, is always fever mode; later ones draw
		// from adPresentWeight.
		if( PlayerPrefs.HasKey("fever") == false )
		{
			GotoFeverMode();
			PlayerPrefs.SetInt("fever",1);
		}
		else
		{
			RandomEntry random = GameObject.Find("randomEntry").GetComponent<RandomEntry>();
			random.Init();
			
			for( int i = 0 ; i < adPresentWeight.Length ; ++i )
			{  
				if( i == 0 )
					random.Add( i, adPresentWeight[i] + buildManager.feverWeight );
				else
					random.Add( i, adPresentWeight[i] );
			}

			int index = random.Get();

			// A result of -1 is treated as a failed draw: it is logged and no prize is given.
			if( index == -1 )
			{
				Debug.Log( "動画広告おもみエラー！！！" );
				return;
			}

			switch( index )
			{
			case 0:
				GotoFeverMode();
				//ゲームを有利にする
				break;
			case 1:
				Instantiate( coinGeneratePrefab );
				break;
			case 2:
				GameObject info = Instantiate(recoverInfo);
				info.transform.SetParent(GameObject.Find("Canvas").transform, false);
				GameObject.Find("cookPointManager").GetComponent<cookPointManager>().FullRecover();
				break;
			}

		}
	}

	//フィーバータイムに入る
	public void GotoFeverMode()
	{

		// Sets the flag that Save and Load use, attaches the fever timer under TimerGrp, and has
		// the customer manager recompute its spawn interval.
		isFeverMode = true;
		GameObject obj = Instantiate( ferverPrefab );
		GameObject timerGrp = GameObject.Find( "TimerGrp" );
		obj.transform.SetParent(timerGrp.transform, false);
		scriptManager.customerManagerScript.CalcNextSpanTime();
	}

	public void GotoTiLi()
	{
		// Shows the recovery panel and fully restores cook points, the same steps as prize 2 in
		// GetPresent.
		GameObject info = Instantiate(recoverInfo);
		info.transform.SetParent(GameObject.Find("Canvas").transform, false);
		GameObject.Find("cookPointManager").GetComponent<cookPointManager>().FullRecover();
	}

	//フィーバータイムが終了
	public void QuitFeverMode()
	{
		// Only clears the flag; afterwards Save no longer looks up the fever object.
		isFeverMode = false;
	}

	#region 設定取得
	public bool GetIsBgm()
	{
		return isBgm;
	}

	public void SetIsBgm( bool setState )
	{
		isBgm = setState;
	}

	public bool GetIsSe()
	{
		return isSe;
	}

	public void SetIsSe( bool setState )
	{
		isSe = setState;
	}

	public bool GetIsPush()
	{
		return isPush;
	}

	public void SetIsPush( bool setState )
	{
		isPush = setState;
		// Also forwards the choice to localNotification, which is why Load restores it through
		// this setter.
		GameObject.Find("localNotification").GetComponent<localNotification>().SetNotifitationMode( isPush );
	}

	public string GetIosStoreUrl()
	{
		return iosStoreUrl;
	}

	public void OnIsReview()
	{
		isReview = true;
	}

	public string GetAndroidStoreUrl()
	{
		return androidStorUrl;
	}

	public string GetTosUrl()
	{
		return tosUrl;
	}

	public string GetSctUrl()
	{
		return sctUrl;
	}

	public string GetPrivacyPolicyUrl()
	{
		return privacyPolicyUrl;
	}
	#endregion

	#region アプリ終了時Save,Load

	void OnApplicationQuit()
	{
		AllSave();
	}
	bool isBackGround;
	void OnApplicationPause(bool pauseStatus)
	{
		// On resume, pending notifications are cancelled. Only after a real trip to background are
		// customers added for the time away and cook points and hp reloaded from what AllSave
		// wrote.
		if( pauseStatus == false )
		{
			GameObject.Find( "localNotification" ).GetComponent<localNotification>().CancelLocalNotification();
		}

		if( pauseStatus == false && isBackGround)
		{
			
			//backgroundに行っている間に進んでいた時間でリセットする
			CreateBackgroundCustomer();
			
			scriptManager.cookPointManagerScript.Load();
			scriptManager.hpExecManagerScript.Load();

			isBackGround = false;
		}

		if( pauseStatus == true )
		{
			// On pause everything is saved, and two notifications are scheduled.
			isBackGround = true;
			AllSave();

			localNotification localNotific = GameObject.Find( "localNotification" ).GetComponent<localNotification>();
			// Deadline in seconds, 15 minutes per empty place; e.g. 3 empty places give 2700.
			long deadline = scriptManager.customerManagerScript.GetEmptyPlace() * 15 * 60; 
			localNotific.addLocalNotification( 0,deadline );

			// With no empty place the second notification falls back to 86400 seconds (24 hours),
			// while the first was already scheduled with 0.
			if( deadline == 0 ) { deadline = 60*60*24;}
			localNotific.addLocalNotification( 1, deadline );

		}
	}

	void Save()
	{
		// Help is written as 1 only when the tutorial has ended; AllSave checks the stored value
		// before calling Save.
		int saveTut = 1;
		if( scriptManager.tutorialManagerScript.GetProgress() != tutorialManager.PROGRESS.NONE )
			saveTut = 0;
		else
			saveTut = 1;

		PlayerPrefs.SetInt( "Help", saveTut );

		PlayerPrefs.SetString( "isBgm"			, isBgm.ToString()		);
		PlayerPrefs.SetString( "isSe"			, isSe.ToString() 		);

		PlayerPrefs.SetString( "isPush"			, isPush.ToString()		);

		PlayerPrefs.SetString( "isReview"		, isReview.ToString()	);
		PlayerPrefs.SetInt( "money" 		, money			);
		PlayerPrefs.SetInt( "totalMoney"	, totalMoney	);

		PlayerPrefs.SetString( "isFeverMode" , isFeverMode.ToString() );

		// Only while fever is on, the running fever object is found by its clone name so its timer
		// is saved too.
		if( isFeverMode )
		{
			fever feverObj = GameObject.Find( "fever(Clone)" ).GetComponent<fever>();
			feverObj.Save();
		}
		PlayerPrefs.SetInt( "reviewCount" , reviewCount );
	}

	void Load()
	{

		// Settings, review count and money are read only once an isBgm key exists; otherwise the
		// field defaults stay.
		if( PlayerPrefs.HasKey("isBgm") == true )
		{
			isBgm 					= bool.Parse( PlayerPrefs.GetString("isBgm"			) );
			if( isBgm == false )
			{
				scriptManager.soundManagerScript.OffBGM();
			}

			isSe 					= bool.Parse( PlayerPrefs.GetString("isSe"			) );
			if( isSe == false )
			{
				scriptManager.soundManagerScript.OffSE();
			}

			SetIsPush( bool.Parse( PlayerPrefs.GetString("isPush"		) ) );
			isReview				= bool.Parse( PlayerPrefs.GetString("isReview"		) );


			//レビューを依頼するかどうか
			reviewCount = PlayerPrefs.GetInt( "reviewCount" );
			// Each load counts toward the review prompt; with reviewTiming 4 the fourth counted
			// load shows it and resets the count to 0, unless isReview is true.
			reviewCount += 1;
			if( reviewCount >= reviewTiming  &&  isReview == false )
			{
				GameObject obj = Instantiate( reviewPrefab );
				obj.transform.SetParent( GameObject.Find( "Canvas" ).transform );
				reviewCount = 0;

			}
	
			money 					= PlayerPrefs.GetInt( "money" 		);
			totalMoney 				= PlayerPrefs.GetInt( "totalMoney"	);



			if (Debug.isDebugBuild) {
				Debug.Log ("money : " + money.ToString ());
				Debug.Log ("totalMoney : " + totalMoney.ToString ());
	
			}
		}


		for( int i = 0 ; i < hasShopItem.Length ; ++i  )
		{
			if( PlayerPrefs.HasKey("hasShopItem" + i.ToString()) )
			{
				// Reapplies the item with inGame false, which marks it owned; the flag is then
				// overwritten with the stored value.
				AddShopItem( i , false);
				hasShopItem[i] = bool.Parse( PlayerPrefs.GetString("hasShopItem" + i.ToString()) );
			}
			else
			{
				hasShopItem[i] = false;
			}
		}



		//チュートリアル終了状態
		if( PlayerPrefs.GetInt( "Help") == 1 )
		{
			//チュートリアル終了ならチュート用客を動かすスクリプトを消す
			 Destroy( GameObject.Find( "HelpManager" ) );

		}

		if( PlayerPrefs.HasKey("isFeverMode") == true )
		{
			// A saved fever is resumed by rebuilding its object under TimerGrp and letting it load
			// its own timer, without GotoFeverMode.
			isFeverMode = bool.Parse( PlayerPrefs.GetString("isFeverMode") );
			
			if( isFeverMode == true )
			{
				GameObject obj = Instantiate( ferverPrefab );
				GameObject timerGrp = GameObject.Find( "TimerGrp" );
				obj.transform.SetParent(timerGrp.transform, false);
				obj.GetComponent<fever>().Load();
			}

		}

	


	}

	void AllSave()
	{

		// Nothing is written until AllLoad has run or while the stored Help value isn't 1.
		if( isLoad == false )
			return;

		if( PlayerPrefs.GetInt( "Help" ) != 1 )
			return;


		Save();														//gameManager
		scriptManager.eventDataManagerScript.Save();				//イベントデータ
		scriptManager.foodManagerScript.Save();						//レシピ
		scriptManager.buildManagerScript.Save();					//建物
		scriptManager.customerManagerScript.Save();					//客清掃

		scriptManager.weekManagerScript.Save();						//ウィークマネージャー				
		scriptManager.weekExecManagerScript.Save();						//ウィークマネージャー				

		GameObject[] customers = GameObject.FindGameObjectsWithTag( "Customer" );

		int cnt = 0;
		// Customers are saved with a running index in the order FindGameObjectsWithTag returns
		// them.
		foreach( GameObject customerObj in customers )
		{
			customerObj.GetComponent<baseCustomer>().Save(cnt);
			++cnt;
		}

		//forceQuitによって落ちたときにいつ落ちたか検知する必要があるため
		PlayerPrefs.SetString( "endTime" , DateTime.Now.ToString () );


		scriptManager.shopLvManagerScript.Save();
		scriptManager.cookPointManagerScript.Save();
		scriptManager.hpExecManagerScript.Save();
		scriptManager.foodStockManagerScript.Save();
		// Flushes every PlayerPrefs write made above.
		PlayerPrefs.Save();

	}

	void AllLoad()
	{
		isLoad = true;

		// This object loads first, so money, settings and fever are restored before the other
		// managers.
		Load();														//gameManager
		scriptManager.eventDataManagerScript.Load();				//イベントデータ
		scriptManager.foodManagerScript.Load();						//レシピ
		scriptManager.buildManagerScript.Load();					//建物
		scriptManager.customerManagerScript.Load();					//客清掃
		scriptManager.weekManagerScript.Load();						//ウィークマネージャー				
		scriptManager.weekExecManagerScript.Load();						//ウィークマネージャー	
		scriptManager.foodStockManagerScript.Load();
		nowLoading = -1;



		// Customers are rebuilt only after customerManager has loaded its stored count.
		int maxCustomer = scriptManager.customerManagerScript.GetCustomerNow();
		
		//なんかバグった時
		if( maxCustomer > scriptManager.customerManagerScript.GetPlaceNum() || maxCustomer < 0 )
		{
			// A stored count below 0 or above the number of places resets to 0, so no customers
			// are rebuilt.
			maxCustomer = 0;
			scriptManager.customerManagerScript.SetCustomerNow(maxCustomer);
		}

		for( int i = 0 ; i < maxCustomer ; ++i )
		{
			// Exposes the slot being rebuilt through isNowLoading while CreateCustomer runs; it
			// returns to -1 afterwards.
			nowLoading = i;
			scriptManager.customerManagerScript.CreateCustomer(nowLoading);
		}
		nowLoading = -1;


		// Seat bookings are rebuilt from scratch: clear all places and every isInShop flag, then
		// re-book the seat of each customer whose state isn't OUT, using its placeIndex and
		// param.ID.
		scriptManager.customerManagerScript.ClearPlace();

		//保持データとして異常なのが残っていた場合を考慮して強制的にclearする
		for( int i = 0 ; i < customerManager.customerMax ; ++i )
		{
			scriptManager.customerManagerScript.paramList[i].isInShop = false;
		}
		//存在する客だCustomerが登録されている席を登録する
		GameObject[] customers = GameObject.FindGameObjectsWithTag( "Customer" );
		foreach( GameObject customerObj in customers )
		{
			if( customerObj.GetComponent<baseCustomer>().state != baseCustomer.STATE.OUT )
			{
				scriptManager.customerManagerScript.ForceUsePlace( customerObj.GetComponent<baseCustomer>().placeIndex , customerObj.GetComponent<baseCustomer>().param.ID );
				scriptManager.customerManagerScript.paramList[customerObj.GetComponent<baseCustomer>().param.ID].isInShop = true;
			}
		}

		// Background customers are added after seats are rebuilt; cook points, shop level and hp
		// load last.
		CreateBackgroundCustomer();
		
		
		scriptManager.cookPointManagerScript.Load();					//調理ポイント
		scriptManager.shopLvManagerScript.Load();						//店レベル

		scriptManager.hpExecManagerScript.Load();				//体力管理

	}

	public int isNowLoading()
	{
		return nowLoading;
	}
	#endregion


	//======================================= background関係
	void CreateBackgroundCustomer()
	{
		//backgroundに行っている間に進んでいた時間でリセットする
		if( PlayerPrefs.HasKey("endTime") )
		{
			// endTime was written with DateTime.Now.ToString and is parsed back the same way. One
			// customer per full 30 minutes away, e.g. 95 minutes gives 3; a clock that moved back
			// gives a negative span and adds nobody.
			System.DateTime startTime = System.DateTime.Parse( PlayerPrefs.GetString( "endTime" ) );
			double totalMinute = ( System.DateTime.Now - startTime).TotalMinutes;

			//マイナス値になるのを防ぐ
			if( totalMinute > 0 )
			{
				int customerNum = (int)totalMinute / backGroundCustomerTime;

				scriptManager.customerManagerScript.CreateBackGroundCustomer( customerNum );
			}
		}

	}


	/// <summary>
	/// Two text lines for each of the 16 lottery slots, shown in text and text1 by
	/// CY_ShowRewardTiLi.
	/// </summary>
	public string[] strArr=new string[16];
	public string[] strArr1=new string[16];
	public GameObject mascot;
	public GameObject popup;
	public GameObject choujiangtanchu;
	public Text text;
	public Text text1;
	


	/// <summary>
	/// Lottery roll from 1 to 100, set by CY_ShowRewardTiLi and read by My_Lottery to pay the
	/// matching prize.
	/// </summary>
	public int index;
	public GameObject my_image;
	public Text MYtext;
	/// <summary>
	/// Cooldown in seconds; remainTime is refreshed only by MenuButton and counted down every
	/// frame.
	/// </summary>
	int CD=300;
	float remainTime=0;

	int remainSec=0;
	int min=0;
	int sec=0;

	public void MenuButton(){
		


		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
		// Opens the lottery popup when the cooldown is over, otherwise the wait panel.
		remainTime=GetCD();
		if(remainTime<=0){


			popup.SetActive(true);



		}else{
			my_image.SetActive(true);
		}
	

	}

	public void PopupClose()
	{
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
		popup.SetActive(false);
	}

	//抽中CD
	void MyCDController(){

		// remainTime loses the frame time and is truncated; e.g. 65.7 gives 1 minute and 5
		// seconds, padded to 1:05 below. At zero or below the countdown text is replaced.
		remainSec=(int)(remainTime-=Time.deltaTime);
		min=remainSec/60;
		sec=remainSec%60;
		MYtext.text="还剩余"+min+":"+sec;

		if(sec<=9){
			MYtext.text="还剩余"+min+":0"+sec;
		}

		if(remainSec<=0){

			MYtext.text="可以进行抽奖了";
			remainSec=0;
		}
	}

	public void MYcd(){
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
		my_image.SetActive(false);
	}



	public void My_LotteryStart()
	{
		
		// Only plays a sound, logs and requests the rewarded ad; the roll is left to
		// CY_ShowRewardTiLi.
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
		Debug.LogWarning("点击了抽奖激励视频按钮======");
	    TalkingDataGA.DoCallAD_Jili("tili");
	}

	public void CY_ShowRewardTiLi(){

		// Restamps year, month and seconds so the 300-second cooldown restarts from this draw.
		PlayerPrefs.SetInt ("saveY01", System.DateTime.Now.Year);
		PlayerPrefs.SetInt ("saveM01", System.DateTime.Now.Month);
		PlayerPrefs.SetInt ("s202", GetNowSS());

		popup.SetActive(false);
		// Integer Random.Range excludes its maximum, so index is 1 to 100. Bands: 1-35 fever in
		// slots 0-4, 36-67 coins in slots 5-8, 68-97 recovery in slots 9-12, 98-100 shop items;
		// e.g. 42 shows slot 5.
		index = UnityEngine.Random.Range (1, 101);

		if (index >= 1 && index <= 10) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [0];
			text1.text = strArr1 [0];
		}
		if (index > 10 && index <= 20) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [1];
			text1.text = strArr1 [1];

		}
		if (index > 20 && index <= 25) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [2];
			text1.text = strArr1 [2];
		}
		if (index > 25 && index <= 30) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [3];
			text1.text = strArr1 [3];
		}
		if (index > 30 && index <= 35) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [4];
			text1.text = strArr1 [4];
		}
		if (index > 35 && index <= 47) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [5];
			text1.text = strArr1 [5];
		}
		if (index > 47 && index <= 57) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [6];
			text1.text = strArr1 [6];
		}
		if (index > 57 && index <= 62) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [7];
			text1.text = strArr1 [7];
		}
		if (index > 62 && index <= 67) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [8];
			text1.text = strArr1 [8];
		}
		if (index > 67 && index <= 77) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [9];
			text1.text = strArr1 [9];
		}
		if (index > 77 && index <= 87) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [10];
			text1.text = strArr1 [10];
		}
		if (index > 87 && index <= 92) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [11];
			text1.text = strArr1 [11];
		}
		if (index > 92 && index <= 97) {
			choujiangtanchu.SetActive (true);
			text.text = strArr [12];
			text1.text = strArr1 [12];
		}
		// Rolls 98, 99 and 100 show slots 13-15 once each, remembered by the START, TWO and THREE
		// keys; a repeat shows slot 6 and sets index to 50 so My_Lottery pays that coin band.
		if (index == 98) {

			if (PlayerPrefs.GetFloat ("START") == 0) {
				choujiangtanchu.SetActive (true);
				text.text = strArr [13];
				text1.text = strArr1 [13];
				PlayerPrefs.SetFloat ("START", 1);
			} else {
				choujiangtanchu.SetActive (true);
				text.text = strArr [6];
				text1.text = strArr1 [6];
				index = 50;
			}
		}
		if (index == 99) {
			if (PlayerPrefs.GetFloat ("TWO") == 0) {
				choujiangtanchu.SetActive (true);
				text.text = strArr [14];
				text1.text = strArr1 [14];
				PlayerPrefs.SetFloat ("TWO", 1);
			} else {
				choujiangtanchu.SetActive (true);
				text.text = strArr [6];
				text1.text = strArr1 [6];
				index = 50;
			}
		}
		if (index == 100) {
			if (PlayerPrefs.GetFloat ("THREE") == 0) {
				choujiangtanchu.SetActive (true);
				text.text = strArr [15];
				text1.text = strArr1 [15];
				PlayerPrefs.SetFloat ("THREE", 1);
			} else {
				choujiangtanchu.SetActive (true);
				text.text = strArr [6];
				text1.text = strArr1 [6];
				index = 50;
			}
		}
	}

	public void CloseAward(){
		// Hides the popup, the prize panel and the mascot.
		popup.SetActive(false);
		choujiangtanchu.SetActive(false);

		mascot.SetActive(false);
	}



	//体力抽奖领取
	public void My_Lottery(){
		 

		// Pays the prize for the last roll and closes the panels: fever, a coin generator given 8,
		// 20, 32 or 40, a full recovery, or shop item 0, 1 or 2. An index outside 1 to 100 pays
		// nothing.
		scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);

		if (index >= 1 && index <= 10) {
			GotoFeverMode ();
			CloseAward ();
		}
		if (index > 10 && index <= 20) {
			GotoFeverMode ();
			CloseAward ();
		}
		if (index > 20 && index <= 25) {
			GotoFeverMode ();
			CloseAward ();
		}
		if (index > 25 && index <= 30) {
			GotoFeverMode ();
			CloseAward ();
		}
		if (index > 30 && index <= 35) {
			GotoFeverMode ();
			CloseAward ();
		}
		if (index > 35 && index <= 47) {
			GameObject coinGenerate = Instantiate( coinGeneratePrefab );
			coinGenerate.GetComponent<MoneyCoinGenerate> ().MyCoin (8);
			CloseAward ();
		}
		if (index > 47 && index <= 57) {
			GameObject coinGenerate = Instantiate( coinGeneratePrefab );
			coinGenerate.GetComponent<MoneyCoinGenerate> ().MyCoin (20);
			CloseAward ();
		}
		if (index > 57 && index <= 62) {
			GameObject coinGenerate = Instantiate( coinGeneratePrefab );
			coinGenerate.GetComponent<MoneyCoinGenerate> ().MyCoin (32);
			CloseAward ();
		}
		if (index > 62 && index <= 67) {
			GameObject coinGenerate = Instantiate( coinGeneratePrefab );
			coinGenerate.GetComponent<MoneyCoinGenerate> ().MyCoin (40);
			CloseAward ();
		}
		if (index > 67 && index <= 77) {
			GotoTiLi ();
			CloseAward ();
		}
		if (index > 77 && index <= 87) {
			GotoTiLi ();
			CloseAward ();
		}
		if (index > 87 && index <= 92) {
			GotoTiLi ();
			CloseAward ();
		}
		if (index > 92 && index <= 97) {
			GotoTiLi ();
			CloseAward ();
		}
		if (index == 98) {
			AddShopItem (0);
			CloseAward ();
		}
		if (index == 99) {
			AddShopItem (1);
			CloseAward ();
		}
		if (index == 100) {
			AddShopItem (2);
			CloseAward ();
		}
		
	}





	//体力抽奖冷却时间
	public int GetCD(){
		// A later year or month clears the cooldown, the same month defers to GetNowS, and a
		// stored date in the future returns the full 300.
		int year=System.DateTime.Now.Year;
		int month=System.DateTime.Now.Month;
		int saveY=PlayerPrefs.GetInt ("saveY01");
		int saveM= PlayerPrefs.GetInt ("saveM01");
	
		if (year > saveY) {

			return 0;
		}
		if (year == saveY) {

			if (month > saveM) {

				return 0;
			}
			if (month == saveM) {

				return GetNowS ();
			}
			if (month < saveM) {

				return CD;
			}
		}

		if (year < saveY) {

			return CD;
		}
		return CD;
	}

	//抽奖冷却剩余时间计算
	public int GetNowS()
	{
		// Seconds since the last draw within the month, as day*86400 plus time of day on both
		// sides. Saved 907200 (day 10, 12:00:00), now 907320: 120 elapsed, 180 left. 300 or more
		// elapsed gives 0; 0 or less gives 300.
		int nowS = System.DateTime.Now.Day*3600*24 + System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second;

		int numSave = PlayerPrefs.GetInt ("s202");

		nowS -= numSave ;

		if (nowS >= CD) {
			
			return 0;
		}
		if (nowS > 0) {

		
			return CD - nowS;
	
		}
		return CD;

	}

	//点击抽奖时候获得的时间
	public int GetNowSS()
	{
		// The day-of-month seconds count GetNowS compares against; day 1 at 00:00:00 gives 86400.
		return System.DateTime.Now.Day*3600*24 + System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second;
	}



}
