/*
 * Builds the main game scene in code: a camera, a root "Canvas" object, the manager objects with
 * their tables and prefabs, the world markers the customers and the cook walk between, the fixed
 * HUD, and the windows, which start inactive. Build calls these steps in a fixed order, because
 * later steps look up objects made earlier with GameObject.Find and would get null if run sooner.
 * The static canvas field is the parent shared by all UI built here. The cook window and confetti
 * prefabs are cached in static fields, so every caller gets the same instance. Every other prefab
 * builder makes a new, separate prefab on each call.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using static Host.Kit;

namespace Host
{
	/// <summary>The main scene: the managers, the world markers, the Canvas UI, the windows and every prefab
	/// that the scripts instantiate, with the names, lengths and values the scripts expect.</summary>
	public static class MainScene
	{
		/// <summary>
		/// Number of build upgrades. It sizes buildObj, addInfomation, buildInfo and the build
		/// row's sprite list, and must equal the 13 rows of the table in BuildInfo, or BuildInfo
		/// will index past the table.
		/// </summary>
		public const int Upgrades = 13;
		/// <summary>
		/// Set by Build before any step runs, so every helper that parents UI to it must run after
		/// that assignment.
		/// </summary>
		static Transform canvas;

		/// <summary>
		/// Order matters: World finds customerManager, Hud finds the gameManager, cook point, shop
		/// level, customer, food and build managers, all made in Managers. Hud's Tutorial makes the
		/// tutorialManager that FoodWindow (in Windows) looks up, and Zukan finds eventDataManager.
		/// </summary>
		public static void Build()
		{
			Scenes.Camera();
			canvas = Ui("Canvas").transform;
			Managers();
			World();
			Hud();
			Windows();
		}

		// ---------------------------------------------------------------- managers
		static void Managers()
		{
			Go("TimeManager").Add<TimeManager>();
			Go("randomEntry").Add<RandomEntry>();
			Go("randomEntry2").Add<RandomEntry>();
			var input = Go("InputManager");
			input.Add<InputManager>();
			input.Add<Swipe>();

			var week = Go("weekManager").Add<weekManager>();
			// Seven day keys in week order, Monday first; the dayText label made in Hud starts on
			// the first of them.
			week.weekString = new[] { "STR_MON", "STR_TUE", "STR_WED", "STR_THU", "STR_FRI", "STR_SAT", "STR_SUN" };
			var cook = Go("cookPointManager").Add<cookPointManager>();
			// The week exec fires on weekManager's object every 3600 units of span and loops.
			Exec("weekExecManager", week.gameObject, 3600);
			// The span is read from cook.addOneTime now, once. Whatever that field holds at this
			// point is copied into the ExecInfo, and later changes to addOneTime do not reach it.
			Exec("hpExecManager", cook.gameObject, cook.addOneTime);

			var game = Go("gameManager").Add<gameManager>();
			game.money = 200;
			// Three equal weights, one for each of the three shop keys and shop items below.
			game.adPresentWeight = new[] { 10, 10, 10 };
			game.addInfomation = new[] { "STR_SHOP_ITEM_0", "STR_SHOP_ITEM_1", "STR_SHOP_ITEM_2" };
			game.tosUrl = "https://example.invalid/tos";
			game.sctUrl = "https://example.invalid/sct";
			game.privacyPolicyUrl = "https://example.invalid/privacy";
			game.androidStorUrl = "https://example.invalid/store";
			// Sixteen entries each, "prize0" to "prize15" and "prize text 0" to "prize text 15",
			// paired by index.
			game.strArr = Enumerable.Range(0, 16).Select(i => "prize" + i).ToArray();
			game.strArr1 = Enumerable.Range(0, 16).Select(i => "prize text " + i).ToArray();
			// Three inactive items in a row 60 apart: x = -250, -190, -130 at y -200.
			game.shopItem = Enumerable.Range(0, 3).Select(i => { var o = Thing("shopItem" + i, -250 + i * 60, -200); o.SetActive(false); return o; }).ToArray();
			game.ferverPrefab = FeverPrefab();
			game.coinGeneratePrefab = CoinGeneratePrefab();
			game.coinObj = CoinPrefab();
			game.reviewPrefab = ReviewPrefab();
			game.buildInfoUI = BuildInfoPrefab();
			game.recoverInfo = Prefab("recoverInfo");
			game.recoverInfo.Add<Image>();
			// The label is a child of the prefab root, so the "cook points full" text is
			// instantiated together with the board.
			Label("text", game.recoverInfo.transform, "cook points full");
			game.recoverInfo.Add<infoBoard>();

			var customers = Go("customerManager").Add<customerManager>();
			// Eleven customer kinds with IDs 0 to 10. Faces use the same count, face0 to face10,
			// so a face can be looked up by the same index.
			customers.paramList = Enumerable.Range(0, 11).Select(i => new customerManager.PARAM { ID = i }).ToArray();
			customers.customerFace = Sprites("face", 11);
			// Twelve seats, only seats 0 to 3 open at start. The seat columns of BuildInfo's table
			// hold exactly 4 to 11, in pairs: build 0 gives 4 and 5, build 4 gives 6 and 7, build
			// 6 gives 8 and 9, build 10 gives 10 and 11.
			customers.enablePlace = Enumerable.Range(0, 12).Select(i => i < 4).ToArray();
			customers.customerObject = CustomerPrefab();

			var food = Go("foodManager").Add<foodManager>();
			// Twenty thresholds, 2 * i for i = 1 to 20: 2, 4, 6 … 40.
			food.levelUpValue = Enumerable.Range(1, 20).Select(i => 2 * i).ToArray();
			// The cast throws if the Data/foodParam resource is not an Entity_foodParam, and a
			// missing resource makes the cast give null, so the scene cannot be built without it.
			var names = ((Entity_foodParam)Resources.Load("Data/foodParam")).param.Select(p => p.NAME).ToArray();
			// Textures and name sprites are named after the food at the same index. Indices past
			// the end of the name list fall back to "food" + i, for example food 30 becomes
			// "food30" when only 30 names exist, and names past FOODMAX are ignored.
			food.foodTexture = Enumerable.Range(0, foodManager.FOODMAX).Select(i => Tex(i < names.Length ? names[i] : "food" + i)).ToArray();
			food.foodNameSprite = Enumerable.Range(0, foodManager.FOODMAX).Select(i => Sprite(i < names.Length ? names[i] : "food" + i)).ToArray();
			food.tableFood = TableFoodPrefab();

			var stock = Go("foodStockManager").Add<foodStockManager>();
			stock.foodPrefab = FoodStockPrefab();
			stock.foodTimerPrefab = FoodTimerPrefab();
			// Six empty slots, matching the six stock strips and the six "foodposition1" to
			// "foodposition6" markers made in World.
			stock.stockObjList = new GameObject[6];

			var events = Go("eventDataManager").Add<eventDataManager>();
			events.eventManagerPrefab = EventManagerPrefab();
			events.storyInfoPrefab = StoryInfoPrefab();

			var shopLv = Go("shopLvManager").Add<shopLvManager>();
			shopLv.levelUpInfo = LevelUpInfoPrefab();

			var effects = Go("effectManager").Add<effectManager>();
			// Twenty-five effect prefabs, indexed by position; Effect gives indices 21 and 22
			// their own names and a particle child.
			effects.effectList = Enumerable.Range(0, 25).Select(Effect).ToArray();

			var info = Go("infomationManager").Add<infomationManager>();
			// Each board scrolls along its own row: level-up at y 306, new food at 90. The event
			// and new-customer boards share row -127.
			info.levelUpWindow = Board<foodInfomation>("levelUpInfo", 306);
			info.addFoodWindow = Board<foodInfomation>("addFoodInfo", 90);
			info.addEventWindow = Board<eventInfomation>("addEventInfo", -127);
			info.NewCutomerWindow = Board<CustomerInfo>("NewCustomerInfo", -127);
			// The error info starts with empty text; the three below carry fixed messages.
			info.errorInfo = InfoPrefab("errorInfo", "");
			info.noMoneyInfo = InfoPrefab("noMoneyInfo", "not enough money");
			info.noLifeInfo = InfoPrefab("noLifeInfo", "not enough cook points");
			info.noSpaceInfo = InfoPrefab("noSpaceInfo", "no space in the stock");

			var build = Go("buildManager").Add<buildManager>();
			// Thirteen upgrade objects 40 apart: x runs from -250 for build 0 to 230 for build 12,
			// at y 300.
			build.buildObj = Enumerable.Range(0, Upgrades).Select(i => Thing("build" + i, -250 + i * 40, 300)).ToArray();
			build.objList = Enumerable.Range(0, 5).Select(i => Thing("oldFurniture" + i, -200 + i * 60, 320)).ToArray();
			build.addInfomation = Enumerable.Range(0, Upgrades).Select(i => "STR_BUILD_INFO_" + i).ToArray();
			build.buildInfo = Enumerable.Range(0, Upgrades).Select(BuildInfo).ToArray();
			// A second, separate buildInfo prefab; the one in gameManager is another instance,
			// since BuildInfoPrefab builds anew on each call.
			build.buildInfoUI = BuildInfoPrefab();

			var note = Go("localNotification").Add<localNotification>();
			// Two message slots that both hold the same key.
			note.message = new[] { "STR_NOTIFICATION", "STR_NOTIFICATION" };
			var ad = Go("AdMobMediationController").Add<AdMobMediationController>();
			// The event is created here before a listener is added; from then on each invoke of it
			// runs gameManager.GetPresent.
			ad.OnRewardBasedVideoClosed = new UnityEngine.Events.UnityEvent();
			ad.OnRewardBasedVideoClosed.AddListener(game.GetPresent);

			// Needs the canvas, which Build has already set.
			Scenes.BackKeyManager(canvas);
			var checker = Go("permissionChecker").Add<permissionChecker>();
			checker.writePermissionInfo = "STR_PERMISSION_INFO";
			checker.writePermissionReq = "STR_PERMISSION_REQ";
			checker.writePermissionError = "STR_PERMISSION_ERROR";
			checker.ok = "STR_OK";
			checker.allow = "STR_ALLOW";
			checker.notAllow = "STR_NOT_ALLOW";
			var sns = Go("postSNS").Add<postSNS>();
			sns.url = "https://example.invalid/game";
			sns.message = "STR_SNS_MESSAGE";
			sns.lineError = "STR_LINE_ERROR";
			sns.facebookError = "STR_FACEBOOK_ERROR";
			Go("soundCon").Add<soundCon>();
			Go("CYReceiver").Add<CYReceiver>();
			Go("PerformanceManager").Add<PerformanceManager>();
			Go("FirebaseAnalytics").Add<FirebaseAnalytics>();
			Go("FirebaseMessagingInitializer").Add<FirebaseMessagingInitializer>();
			Go("ApplyNotificationService").Add<ApplyNotificationService>();
			Go("connectCheck").Add<connectCheck>();
			Go("pririmex").Add<pririmex>();
			Go("RemoteConfigManager").Add<Pririmex.Ads.RemoteConfigManager>();
		}

		/// <summary>A piece of furniture in the restaurant.</summary>
		static GameObject Thing(string name, float x, float y)
		{
			// World objects sit at z -50 with a blank texture named after them.
			var go = Go(name, null, x, y, -50);
			// The blank texture goes onto the renderer's shared material as its main texture.
			go.Add<SpriteRenderer>().sharedMaterial.mainTexture = Tex(name);
			return go;
		}

		static void Exec(string name, GameObject target, double span)
		{
			// One ExecManager per timer, on its own object, that acts on the target object.
			var exec = Go(name).Add<ExecManager>();
			exec.execInfoNow = new ExecManager.ExecInfo();
			// Writes slot 0 of execInfoList, so that list must already hold at least one slot.
			// Both spanBase and time start at the span, and isLoop makes it repeat.
			exec.execInfoList[0] = new ExecManager.ExecInfo { id = 0, spanBase = span, time = span, isLoop = true };
			exec.execObject = target;
		}

		/// <summary>
		/// Builds the data for upgrade i from the table below; i must be 0 to 12, or the table
		/// index throws.
		/// </summary>
		static buildManager.BUILD BuildInfo(int i)
		{
			// id: cost, shop level, prerequisite, seats it opens
			int[][] table =
			{
				new[] { 100, 1, -1, 4, 5 }, new[] { 150, 1, -1, -1, -1 }, new[] { 200, 1, 1, -1, -1 }, new[] { 250, 2, -1, -1, -1 },
				new[] { 400, 2, 0, 6, 7 }, new[] { 600, 3, 3, -1, -1 }, new[] { 800, 3, 4, 8, 9 }, new[] { 1000, 4, -1, -1, -1 },
				new[] { 1200, 4, -1, -1, -1 }, new[] { 1500, 5, -1, -1, -1 }, new[] { 2000, 5, 6, 10, 11 }, new[] { 2500, 6, -1, -1, -1 },
				new[] { 3000, 7, 10, -1, -1 },
			};
			// Example for i = 4: cost 400, shop level 2, needBuild 0, addSeat {6, 7}, and the keys
			// STR_BUILD_NAME_4 and so on. A row with -1 in a column passes -1 through as is.
			return new buildManager.BUILD
			{
				id = i, cost = table[i][0], needShopLevel = table[i][1], needBuild = table[i][2], addSeat = new[] { table[i][3], table[i][4] },
				name = "STR_BUILD_NAME_" + i, effectText = "STR_BUILD_EFFECT_" + i, needText = "STR_BUILD_NEED_" + i, detailText = "STR_BUILD_DETAIL_" + i,
			};
		}

		// ---------------------------------------------------------------- the world
		static void World()
		{
			// Finds the manager made in Managers; run before that, it would give null and throw.
			var cm = GameObject.Find("customerManager").GetComponent<customerManager>();
			Go("customerEntryA", null, 420, 247, -3);
			Go("customerEntryB", null, 420, 232, -3);
			// Way points (x, y) for the twelve paths, grouped A, B, C by four. The four C points
			// equal the x, y of seats 9 to 12.
			float[][] ways =
			{
				new[] { -219f, 280 }, new[] { -90f, 280 }, new[] { 9f, 280 }, new[] { -219f, 260 },
				new[] { -96f, 188 }, new[] { 32f, 188 }, new[] { 125f, 188 }, new[] { -189f, 188 },
				new[] { 200f, 100 }, new[] { 250f, 60 }, new[] { 200f, 10 }, new[] { 250f, -30 },
			};
			string[] wayNames = { "A1", "A2", "A3", "A4", "B1", "B2", "B3", "B4", "C1", "C2", "C3", "C4" };
			// Names pair with rows by index: row 0 becomes customerWayA1 at (-219, 280), row 8
			// becomes customerWayC1 at (200, 100).
			for (int i = 0; i < 12; i++) Go("customerWay" + wayNames[i], null, ways[i][0], ways[i][1]);
			// Each seat: x, y and the z of its goal marker.
			float[][] seats =
			{
				new[] { -219f, 147, -150 }, new[] { -96f, 69, -210 }, new[] { -90f, 194, -90 }, new[] { 32f, 115, -210 },
				new[] { 9f, 231, -30 }, new[] { 125f, 152, -210 }, new[] { -219f, 60, -148 }, new[] { -189f, 31, -225 },
				new[] { 200f, 100, -275 }, new[] { 250f, 60, -305 }, new[] { 200f, 10, -240 }, new[] { 250f, -30, -240 },
			};
			cm.chairTransform = new Transform[12];
			// Only the array is made here; its twelve entries stay at Vector3.zero.
			cm.chairBasePos = new Vector3[12];
			for (int i = 0; i < 12; i++)
			{
				float x = seats[i][0], y = seats[i][1];
				Go("goal" + (i + 1), null, x, y, seats[i][2]);
				// Markers are named from 1. For seat 1 at (-219, 147, -150): goal1 at (-219, 147,
				// -150), chair1 at (-219, 117, 0), and the three food positions at x -249, -219,
				// -189, y 97, z -149.
				cm.chairTransform[i] = Go("chair" + (i + 1), null, x, y - 30, 0).transform;
				for (int k = 0; k < 3; k++) Go("foodposition" + (i + 1) + "_" + (k + 1), null, x - 30 + 30 * k, y - 50, seats[i][2] + 1);
			}
			// Six more markers named without the "_k" suffix, so their names never clash with the
			// seat ones: x from -250 to 100 in steps of 70, at y -330.
			for (int i = 0; i < 6; i++) Go("foodposition" + (i + 1), null, -250 + 70 * i, -330);

			var bachanObj = Go("bachan", null, 200, 300, -100);
			bachanObj.Add<MeshRenderer>();
			// A 128 by 128 box so taps can hit the cook.
			bachanObj.Box(128, 128);
			var b = bachanObj.Add<bachan>();
			// One position object for each bachan.STATE value below MAX, 5 units apart from x 180.
			b.positionList = Enumerable.Range(0, (int)bachan.STATE.MAX).Select(i => Go("bachanPosition" + i, null, 180 + 5 * i, 300, -100)).ToArray();
			// Frame counts per animation: cook 7, idle 4, sleep 4, drink 6, wash 6.
			b.cookAnim = Enumerable.Range(0, 7).Select(i => Tex("bachan_cook" + i)).ToArray();
			b.idelAnim = Enumerable.Range(0, 4).Select(i => Tex("bachan_idle" + i)).ToArray();
			b.sleepAnim = Enumerable.Range(0, 4).Select(i => Tex("bachan_sleep" + i)).ToArray();
			b.drinkAnim = Enumerable.Range(0, 6).Select(i => Tex("bachan_drink" + i)).ToArray();
			b.washAnim = Enumerable.Range(0, 6).Select(i => Tex("bachan_wash" + i)).ToArray();
			// Size 60 here against 0.5 for customers: the cook's object is not scaled, while a
			// customer is scaled by 128, so its 0.5 box spans 64 units.
			b.storyRequest = StoryBubblePrefab("bachanStoryHukidashi", 60);

			var doorObj = Go("door", null, 400, 240, -2);
			doorObj.Add<SpriteRenderer>().sharedMaterial.mainTexture = Tex("door");
			var d = doorObj.Add<door>();
			// The start matches the door's own position; the goal is 60 units to the right.
			d.startPosition = new Vector3(400, 240, -2);
			d.goalPosition = new Vector3(460, 240, -2);
			var basics = Go("DOTweenBasics", null, -200, -150).Add<Basics>();
			basics.cubeA = Thing("cubeA", -200, -150).transform;
			basics.cubeB = Thing("cubeB", -150, -150).transform;
			Go("DOTweenSequences", null, 150, -150).Add<Sequences>().target = Thing("sequenceTarget", 150, -150).transform;
			Go("PermissionTest").Add<PermissionTest>();
			var positions = Go("PositionManager").Add<PositionManager>();
			positions.fileName = new[] { "Data/position" };
			// One position data file, with a z scale of 1.
			positions.zScale = 1;

			var help = Go("HelpManager");
			// zukanPageMax is 2 and three pages are made (0 to 2 inclusive), 640 apart at x 0, 640
			// and 1280.
			help.Add<HelpManager>().zukanPageMax = 2;
			for (int i = 0; i <= 2; i++) Pic("helpPage" + (i + 1), help.transform, 640 * i, 0);
		}

		// ---------------------------------------------------------------- the fixed UI
		static void Hud()
		{
			// Hud wires UI into the managers made in Managers, so it must run after them.
			var game = GameObject.Find("gameManager").GetComponent<gameManager>();
			game.moneyText = Label("moneyText", canvas, "0", -200, 520);
			game.moneyText.gameObject.Add<Addmoney>();
			Ui("coinGoal", canvas, -260, 520);
			Ui("TimerGrp", canvas);
			Ui("food", canvas);
			Ui("FoodDetail", canvas);
			Ui("AnNiuParent", canvas);
			Go("canvasEffect", canvas);

			var day = Label("dayText", canvas, "STR_MON", 200, 520).gameObject;
			day.Add<dayText>();
			// The localizeText refers to the Text on the same object.
			day.Add<localizeText>().text = day.GetComponent<Text>();
			Label("nextDayTimeText", canvas, "", 200, 490).gameObject.Add<nextDayText>();

			var cook = GameObject.Find("cookPointManager").GetComponent<cookPointManager>();
			var cookUi = Ui("cookPoint", canvas, 0, 520);
			// The cook point slider and its two labels sit under one parent, the recover time 25
			// units below the life text.
			cook.slider = cookUi.Add<Slider>();
			cook.lifeText = Label("lifeText", cookUi.transform);
			cook.recoverTimeText = Label("recoverTimeText", cookUi.transform, "", 0, -25);

			var shopLv = GameObject.Find("shopLvManager").GetComponent<shopLvManager>();
			var lvUi = Ui("shopLevel", canvas, 0, 480);
			shopLv.slider = lvUi.Add<Slider>();
			shopLv.text = Label("shopLvText", lvUi.transform);
			shopLv.expText = Label("expText", lvUi.transform, "", 0, -25);

			var tabs = Ui("menuTab", canvas, 0, -520);
			tabs.Add<MainIconSound>();
			// Four tabs 120 apart: x -240, -120, 0, 120; the option icon at 240 completes the row
			// of five.
			Buttons(tabs.transform, -240, 0, 120, 0, "foodIcon", "zukanIcon", "buildIcon", "shopIcon");
			var share = Window("SnsWindow");
			// Share buttons in a column 100 apart, from y 200 down to -100.
			Buttons(share.transform, 0, 200, 0, -100, "shareButton", "tweetButton", "facebookButton", "lineButton");
			share.SetActive(false);
			// The share icon gets the window to show; the window starts hidden.
			Button("shareIcon", canvas, 260, 100).Add<CloseSnsWindow>().showWindow = share;
			var optionIcon = Button("optionIcon", tabs.transform, 240, 0).Add<baseMenuIcon>();
			optionIcon.iconType = baseMenuIcon.ICON.OPTION;
			// The option window is a prefab, not a scene object; the icon creates it when opened.
			optionIcon.openWindow = OptionWindowPrefab();
			GameObject.Find("customerManager").GetComponent<customerManager>().zukanNewMark = Pic("zukanNewMark", tabs.transform, 0, 30).gameObject;
			var foodMark = Pic("foodNewMark", tabs.transform, -200, 30).gameObject;
			foodMark.Add<smoothScale>();
			GameObject.Find("foodManager").GetComponent<foodManager>().newMarkMenuIcon = foodMark;
			GameObject.Find("buildManager").GetComponent<buildManager>().newMark = Pic("buildNewMark", tabs.transform, -100, 30).gameObject;
			// Parent object for windows that icons instantiate at run time.
			Ui("window", canvas);

			// Tutorial must run here, before Windows, because FoodWindow looks up the
			// tutorialManager it creates.
			Tutorial();
			Lottery(game);
			Debug();

			var adIcon = Button("AdIcon", canvas, 260, 300);
			adIcon.Add<AdIcon>().windowObj = AdWindowPrefab();
			var coinAd = Button("MyAdiconTime", canvas, 260, 200);
			var cooldown = Pic("coinAdCooldown", canvas, 0, 0).gameObject;
			Label("Text", cooldown.transform);
			// The cooldown image and its label start hidden.
			cooldown.SetActive(false);
			coinAd.Add<MyAdiconTime>().my_image = cooldown;
		}

		/// <summary>The debug panel: an open button, and the debug buttons shown while it is open.</summary>
		static void Debug()
		{
			var panel = Ui("DebugKun", canvas, -250, 0);
			var kun = panel.Add<DebugKun>();
			kun.openButton = Button("debugOpen", panel.transform);
			string[] names = { "MoneyMax", "BuildMax", "EventMax", "RyouriMax", "LifeStop", "ShopLvMax", "CustomerFlagON", "Timex1", "Timex10", "Timex60", "Timex300", "Timex600", "MenuClose" };
			// Thirteen buttons 40 apart from y 250 down to -230, for index 12 ("MenuClose"), all
			// hidden at start.
			kun.debugButton = names.Select((n, i) => { var b = Button("debug" + n, panel.transform, 0, 250 - 40 * i); b.SetActive(false); return b; }).ToArray();
		}

		static void Tutorial()
		{
			var t = Go("tutorialManager").Add<tutorialManager>();
			// Children are added in drawing order: UI siblings made later draw over earlier ones,
			// so the touch blockers and speech bubble cover the board and background.
			var layer = Ui("tutorial", canvas);
			t.bgOld = Pic("bgOld", layer.transform);
			t.textBoard = Pic("textBoard", layer.transform, 0, -300);
			t.textOld = Label("textOld", layer.transform, "", 0, -300);
			t.bg = Pic("tutorialBg", layer.transform);
			t.touchStop = Pic("touchStop", layer.transform);
			t.touchStop2 = Pic("touchStop2", layer.transform);
			t.hukidashi = Pic("tutorialHukidashi", layer.transform, 0, 200);
			t.text = Label("tutorialText", t.hukidashi.transform);
			// Five background and five bubble sprites, with ten text keys STR_TUTORIAL_0 to
			// STR_TUTORIAL_9.
			t.bgSprite = Sprites("tutorialBg", 5);
			t.hukidashiSprite = Sprites("tutorialHukidashi", 5);
			t.tutorialText = Enumerable.Range(0, 10).Select(i => "STR_TUTORIAL_" + i).ToArray();
			t.progress = tutorialManager.PROGRESS.START;
		}

		static void Lottery(gameManager game)
		{
			// The lottery parts: the mascot button stays visible, while the popup, prize panel and
			// cooldown image start hidden.
			game.mascot = Button("mascot", canvas, -260, 300);
			game.popup = Pic("popup", canvas).gameObject;
			game.popup.SetActive(false);
			game.choujiangtanchu = Pic("lotteryPrize", canvas).gameObject;
			game.text = Label("prizeText", game.choujiangtanchu.transform, "", 0, 50);
			game.text1 = Label("prizeText1", game.choujiangtanchu.transform);
			game.choujiangtanchu.SetActive(false);
			game.my_image = Pic("lotteryCooldown", canvas).gameObject;
			game.MYtext = Label("lotteryCooldownText", game.my_image.transform);
			game.my_image.SetActive(false);
		}

		// ---------------------------------------------------------------- windows (start inactive)
		static GameObject Window(string name)
		{
			// Shared window frame; it is returned active, and each caller fills it and then
			// deactivates it.
			var w = Ui(name, canvas);
			w.Add<Image>().sprite = Sprite(name);
			w.Add<baseWindow>();
			w.Add<CloseWindow>();
			// Each window gets its own close button at its top right.
			Button("closeButton", w.transform, 250, 400).Add<baseWindowClose>();
			return w;
		}

		static void Windows()
		{
			FoodWindow();
			var build = Window("buildWindow");
			var bc = Ui("content", build.transform).Add<buildContent>();
			// Scenes.Set gets the component and a member name, here the row prefab for the list.
			Scenes.Set(bc, "prefab", BuildRowPrefab());
			// Lists upgrade ids 0 to 9, ten of the thirteen.
			bc.buildID = Enumerable.Range(0, 10).ToArray();
			build.SetActive(false);

			var shop = Window("shopWindow");
			// Items 1 to 3 at y 50, -100, -250; index 0 of the caption array is never used, since
			// i starts at 1.
			for (int i = 1; i <= 3; i++)
			{
				var item = Button("shopItem" + i, shop.transform, 0, 200 - 150 * i);
				var sb = item.Add<shopButton>();
				sb.button = item.GetComponent<Button>();
				sb.text = Label("text", item.transform, new[] { "", "cook points back twice as fast", "double experience", "longer fever" }[i]);
				sb.costText = Label("cost", item.transform, "120", 0, -30);
				sb.index = i;
				var store = item.Add<StoreButton>();
				// Product ids shop_item_1 to shop_item_3. A finished purchase calls Buy on the
				// matching shopButton, and a failed one calls Cancel.
				store.productId = "shop_item_" + i;
				store.onPurchaseComplete.AddListener(sb.Buy);
				store.onPurchaseFailed.AddListener(sb.Cancel);
			}
			// The shop component goes onto the window after its three items exist.
			shop.Add<shop>();
			Button("restoreButton", shop.transform, 0, -400).Add<hideRestoreButton>();
			shop.SetActive(false);

			Zukan();
		}

		/// <summary>The option window, which the option icon (baseMenuIcon) instantiates under "window".</summary>
		static GameObject OptionWindowPrefab()
		{
			// The same frame as Window (image, baseWindow, CloseWindow, close button), but built
			// as a prefab outside the canvas.
			var w = Prefab("OptionWindow");
			w.Add<Image>().sprite = Sprite("OptionWindow");
			w.Add<baseWindow>();
			w.Add<CloseWindow>();
			Button("closeButton", w.transform, 250, 400).Add<baseWindowClose>();
			var ob = w.Add<OptionButton>();
			ob.helpPrefab = HelpPrefab();
			// Three switches at y 200, 100, 0, then four plain buttons from y -100 down to -340.
			ob.bgmButtonObj = Switch("bgmButton", w.transform, 200);
			ob.seButtonObj = Switch("seButton", w.transform, 100);
			ob.pushButtonObj = Switch("pushButton", w.transform, 0);
			Buttons(w.transform, 0, -100, 0, -80, "helpButton", "tosButton", "sctButton", "privacyButton");
			return w;
		}

		/// <summary>Plain buttons in a row or column, each a step (dx, dy) from the one before.</summary>
		static void Buttons(Transform parent, float x, float y, float dx, float dy, params string[] names)
		{
			// Button i sits at (x + dx·i, y + dy·i); for the tabs, x -240 and dx 120 give -240,
			// -120, 0, 120.
			for (int i = 0; i < names.Length; i++) Button(names[i], parent, x + dx * i, y + dy * i);
		}

		static GameObject Switch(string name, Transform parent, float y)
		{
			var b = Button(name, parent, 0, y);
			// Index 0 holds the "On" sprite and index 1 the "Off" sprite.
			b.Add<switchImage>().onoffImage = new[] { Sprite(name + "On"), Sprite(name + "Off") };
			return b;
		}

		static void FoodWindow()
		{
			var w = Window("foodWindow");
			var fw = w.Add<foodWindow>();
			var content = Ui("foodListContent", w.transform);
			content.Add<foodListContent>();
			// The row prefab is handed to the list by member name, as for the build list.
			Scenes.Set(content.GetComponent<foodListContent>(), "prefab", FoodRowPrefab());
			fw.content = content;
			// Six stock strips of its own, separate from the six in the cook window.
			fw.foodStockList = StockStrip(w.transform, "foodStockList");
			fw.table = new[] { Pic("table1", w.transform, -100, -400).gameObject, Pic("table2", w.transform, 100, -400).gameObject };
			fw.foodCompleteButton = Button("foodCompleteButton", w.transform, 0, 450);
			fw.compPrefab = Prefab("foodComplete");
			fw.effectPrefab = Prefab("foodCompleteEffect");
			string[] filters = { "filterAll", "filterRice", "filterMain", "filterSide", "filterOther" };
			// Types pair with filter names by index: filterAll is ALL, filterRice is NORMAL, and
			// so on.
			foodManager.FOODTYPE[] types = { foodManager.FOODTYPE.ALL, foodManager.FOODTYPE.NORMAL, foodManager.FOODTYPE.MAIN, foodManager.FOODTYPE.SUB, foodManager.FOODTYPE.ETC };
			for (int i = 0; i < filters.Length; i++)
			{
				var f = Button(filters[i], w.transform, -240 + 120 * i, 350);
				// Setting a tag throws unless "foodFilter" is defined in the project's tag list.
				f.tag = "foodFilter";
				var ff = f.Add<foodFilter>();
				ff.type = types[i];
				// Only the first filter (ALL) starts on.
				ff.isOn = i == 0;
				ff.onSprite = Sprite(filters[i] + "On");
				ff.offSprite = Sprite(filters[i] + "Off");
				ff.content = content;
			}
			w.SetActive(false);
			// Needs the tutorialManager made in Hud.
			GameObject.Find("tutorialManager").GetComponent<tutorialManager>().foodWindow = w;
		}

		static GameObject[] StockStrip(Transform parent, string name)
		{
			// Six strips 100 apart from x -250 to 250 at y -300. Each one's index equals its
			// place, and each has a bg child and a count label.
			return Enumerable.Range(0, 6).Select(i =>
			{
				var s = Pic(name + i, parent, -250 + 100 * i, -300);
				var fsl = s.gameObject.Add<foodStockList>();
				fsl.index = i;
				fsl.bg = Pic("bg", s.transform).gameObject;
				fsl.text = Label("count", s.transform);
				return s.gameObject;
			}).ToArray();
		}

		static void Zukan()
		{
			var w = Window("zukanWindow");
			var zw = w.Add<zukanWindow>();
			// Holder for all cards; pages lie side by side 640 apart, as in the help pages.
			var page = Ui("page", w.transform);
			zw.rightArrow = Button("rightArrow", w.transform, 280, 0);
			zw.leftArrow = Button("leftArrow", w.transform, -280, 0);
			zw.pageNumberObj = Enumerable.Range(0, 3).Select(i =>
			{
				var p = Button("pageButton" + (i + 1), w.transform, -100 + 100 * i, -450);
				p.Add<pageButton>().OnOff = new[] { Sprite("pageOn"), Sprite("pageOff") };
				var mark = p.Add<PageButtonNewMark>();
				mark.myPageIndex = i;
				mark.newMark = Pic("newMark", p.transform, 30, 30).gameObject;
				// New-mark groups by page: page 1 covers customers 2 and 3, page 2 covers 4 to 7,
				// page 3 covers 8 and 9.
				mark.customerId = i == 0 ? new[] { 2, 3 } : i == 1 ? new[] { 4, 5, 6, 7 } : new[] { 8, 9 };
				return p;
			}).ToArray();
			var events = GameObject.Find("eventDataManager").GetComponent<eventDataManager>();
			events.zukan_Customer = Enumerable.Range(0, 10).Select(id =>
			{
				// Ids 0 to 3 go on page 0, 4 to 7 on page 1, and 8 and 9 on page 2.
				int pageIndex = id < 4 ? 0 : id < 8 ? 1 : 2;
				// A two by two grid per page. Example id 6: page 1, x = 640 − 150 + 0 = 490, y =
				// 250 − 150·(2/2) = 100. Example id 5: x 640, y 250.
				var card = Button("zukan_customer" + id, page.transform, pageIndex * 640 - 150 + 150 * (id % 2), 250 - 150 * (id % 4 / 2));
				var zc = card.Add<zukan_customer>();
				zc.customerID = id;
				zc.nameText = Label("name", card.transform, "", 0, -50);
				zc.image = Pic("image", card.transform);
				zc.foodImage = Pic("favFood", card.transform, 40, 0);
				zc.infoText = Label("info", card.transform, "", 0, -70);
				zc.percent = Label("percent", card.transform, "", 40, 40);
				zc.circle = Pic("circle", card.transform, 40, 40);
				zc.newMark = Pic("newMark", card.transform, -40, 40).gameObject;
				// Each card gets its own detail prefab, so ten separate ones are made.
				zc.zukanDetail = ZukanDetailPrefab();
				Button("infoButton", card.transform, 0, -90);
				return card;
			}).ToArray();
			// The cook's card sits on the third page (offset 1280), in the spot below cards 8 and
			// 9.
			var bachanCard = Button("zukan_bachan", page.transform, 1280 + 150, -100);
			var zb = bachanCard.Add<zukanBachan>();
			zb.storyDetail = StoryZukanPrefab();
			zb.newMark = Pic("newMark", bachanCard.transform, -40, 40).gameObject;
			zb.bachan = Pic("bachanImage", bachanCard.transform).gameObject;
			zb.jichan = Pic("jichanImage", bachanCard.transform).gameObject;
			events.zukanBachan = bachanCard;
			w.SetActive(false);
		}

		// ---------------------------------------------------------------- prefabs
		static GameObject Effect(int i)
		{
			// Indices 21 and 22 get fixed names; the rest are "effect" + index, so "effect21" and
			// "effect22" do not exist.
			string name = i == 21 ? "Effe_LevelUP_shop" : i == 22 ? "Effe_LifePoint" : "effect" + i;
			var e = Prefab(name, false);
			e.Add<SpriteRenderer>();
			e.Add<Animator>();
			// Only the two named effects carry a particle child.
			if (i == 21 || i == 22) Go(name + "_particle", e.transform).Add<ParticleSystem>();
			return e;
		}

		static GameObject CustomerPrefab()
		{
			var c = Prefab("customer", false);
			// Setting a tag throws unless "Customer" is defined in the project's tags.
			c.tag = "Customer";
			// Scaled by 128, so the 1 by 1 box covers 128 units and the 0.5 boxes below cover half
			// of that.
			c.transform.localScale = new Vector3(128, 128, 1);
			c.Add<MeshRenderer>();
			c.Box(1, 1);
			var bc = c.Add<customer>();
			var request = Prefab("foodRequest", false);
			var obj = Prefab("requestObj", false);
			obj.Add<foodRequestObj>();
			obj.Add<inverseRotate>();
			obj.Box(0.5f, 0.5f);
			Go("dish", obj.transform).Add<MeshRenderer>();
			// The request prefab holds the request object prefab, which the foodRequest uses.
			request.Add<foodRequest>().requestObj = obj;
			bc.foodRequest = request;
			var payBubble = Prefab("payHukidashi", false);
			payBubble.Add<SpriteRenderer>();
			payBubble.Add<pay>();
			payBubble.Box(0.5f, 0.5f);
			bc.payRequest = payBubble;
			// A new coin prefab; this one, the gameManager's coinObj and the one inside
			// coinGenerate are three separate prefabs.
			bc.coin = CoinPrefab();
			// The eat timer is a UI prefab (Prefab's default), unlike the other parts of the
			// customer.
			var timer = Prefab("eatTimer");
			timer.Add<eatTimer>().gauge = Pic("gauge", timer.transform);
			bc.eatTimerObj = timer;
			bc.StoryRequest = StoryBubblePrefab("storyHukidashi", 0.5f);
			return c;
		}

		/// <summary>A story bubble; its box is scaled by the customer it sits on (a customer is 128 units wide).</summary>
		static GameObject StoryBubblePrefab(string name, float size)
		{
			var s = Prefab(name, false);
			s.Add<SpriteRenderer>();
			s.Add<TalkHukidashi>();
			s.Box(size, size);
			return s;
		}

		static GameObject CoinPrefab()
		{
			// A UI coin with its sprite; it is built new on each call, not cached.
			var coin = Prefab("coin");
			coin.Add<Image>().sprite = Sprite("coin");
			coin.Add<GoldHorn>();
			return coin;
		}

		static GameObject CoinGeneratePrefab()
		{
			var g = Prefab("coinGenerate", false);
			g.Add<MoneyCoinGenerate>().createObj = CoinPrefab();
			return g;
		}

		static GameObject TableFoodPrefab()
		{
			var t = Prefab("tableFood", false);
			t.Add<MeshRenderer>();
			t.Add<tableFood>();
			return t;
		}

		static GameObject FoodStockPrefab()
		{
			var s = Prefab("foodStock");
			s.Add<Image>();
			s.Add<Button>();
			var fs = s.Add<foodStock>();
			fs.numText = Label("num", s.transform, "", 20, -20);
			// Prefab named "Image", with three buttons 60 apart at y 60, 0, -60.
			var green = Prefab("Image");
			green.Add<MyTest01>();
			Button("cookAgain", green.transform, 0, 60);
			Button("throwAway", green.transform, 0, 0);
			Button("close", green.transform, 0, -60);
			fs.greenButton = green;
			// The cached cook window, the same one the food rows use.
			fs.cookWindow = CookWindowPrefab();
			return s;
		}

		static GameObject FoodTimerPrefab()
		{
			var t = Prefab("foodTimer");
			var ft = t.Add<foodTimer>();
			ft.needle = Pic("needle", t.transform);
			ft.gauge = Pic("gauge", t.transform);
			ft.stackBG = Pic("stackBG", t.transform, 30, 30);
			ft.stackText = Label("stackText", t.transform, "", 30, 30);
			return t;
		}

		/// <summary>
		/// Cache for the single cook window prefab shared by the stock prefab and every food row.
		/// </summary>
		static GameObject cookWindowPrefab;
		static GameObject CookWindowPrefab()
		{
			if (cookWindowPrefab != null) return cookWindowPrefab;
			// The cache is set before the window is filled, and later calls return it as it
			// stands.
			var w = cookWindowPrefab = Prefab("cookWindow");
			var cw = w.Add<cookWindow>();
			cw.table = new[] { Pic("table1", w.transform).gameObject, Pic("table2", w.transform).gameObject };
			cw.foodName = Label("foodName", w.transform, "", 0, 200);
			cw.explain = Label("explain", w.transform, "", 0, 150);
			cw.foodLvl = Label("level", w.transform, "", -100, 100);
			cw.nextLvlCaption = Label("nextLevelCaption", w.transform, "", 0, 100);
			cw.nextLvl = Label("nextLevel", w.transform, "", 100, 100);
			cw.cost = Label("cost", w.transform, "", -100, 50);
			cw.life = Label("cookPoints", w.transform, "", 0, 50);
			cw.count = Label("count", w.transform, "", 100, 50);
			cw.image = Pic("image", w.transform, 0, 300);
			cw.rank = Pic("rank", w.transform, -200, 300);
			// Five rank sprites, rank0 to rank4.
			cw.rankTable = Sprites("rank", 5);
			// The cook window's own six strips, named stock0 to stock5.
			cw.foodStockList = StockStrip(w.transform, "stock");
			var cook = Button("cookWindowButton", w.transform, 0, -150);
			cook.Add<cookWindowButton>();
			Button("cookWindowClose", w.transform, 250, 300).Add<cookWindowClose>();
			return w;
		}

		/// <summary>
		/// The cast to RectTransform holds because Prefab builds a UI object with a RectTransform
		/// by default.
		/// </summary>
		static RectTransform FoodRowPrefab()
		{
			var row = Prefab("foodNode");
			row.Add<Image>();
			var n = row.Add<foodNode>();
			n.food = Pic("food", row.transform, -200, 0).gameObject;
			n.nameImage = Pic("name", row.transform, -100, 20);
			n.lvlImage = Pic("levelImage", row.transform, -100, -20);
			n.lvlText = Label("level", row.transform, "", -100, -20);
			n.nextLvlText = Label("nextLevel", row.transform, "", -40, -20);
			n.costText = Label("cost", row.transform, "", 40, 20);
			n.lifeText = Label("cookPoints", row.transform, "", 40, -20);
			n.needFood = Pic("needFood", row.transform, 120, 0);
			n.needLvl = Label("needLevel", row.transform, "", 120, -20);
			n.cantCookText = Label("cantCook", row.transform, "", 0, 0);
			n.needFoodCaptionText = Label("needFoodCaption", row.transform, "", 120, 20);
			n.needFoodNameText = Label("needFoodName", row.transform, "", 120, 40);
			n.newMark = Pic("newMark", row.transform, -240, 30).gameObject;
			n.cookButton = Button("cookButton", row.transform, 220, 0);
			// Every row's cook button opens the one shared cook window prefab.
			n.cookButton.Add<cookButton>().cookWindow = CookWindowPrefab();
			return (RectTransform)row.transform;
		}

		static RectTransform BuildRowPrefab()
		{
			var row = Prefab("buildNode");
			row.Add<Image>();
			var n = row.Add<buildNode>();
			n.image = Pic("image", row.transform, -200, 0);
			// One sprite per upgrade, build0 to build12.
			n.spriteList = Sprites("build", Upgrades);
			n.nameText = Label("name", row.transform, "", -80, 20);
			n.effectText = Label("effect", row.transform, "", -80, -20);
			n.shopLevelText = Label("shopLevel", row.transform, "", 60, 20);
			n.costText = Label("cost", row.transform, "", 60, -20);
			n.doneImage = Pic("done", row.transform);
			n.newMark = Pic("newMark", row.transform, -240, 30).gameObject;
			var b = Button("buildButton", row.transform, 220, 0);
			b.Add<buildButton>();
			n.button = b.GetComponent<Button>();
			n.cover = Pic("cover", row.transform);
			((RectTransform)n.cover.transform).sizeDelta = new Vector2(560, 100);
			n.needText = Label("need", n.cover.transform);
			n.moneyError = "STR_NO_MONEY";
			n.shopLvError = "STR_NO_SHOP_LV";
			return (RectTransform)row.transform;
		}

		/// <summary>A board that infomationManager puts in at the right edge at row y: it moves in to the middle, then out left.</summary>
		static GameObject Board<T>(string name, float y) where T : MonoBehaviour
		{
			// Example: levelUpInfo at y 306 gets goals (0, 306) then (-590, 306).
			var b = Prefab(name);
			b.Add<Image>();
			var move = b.Add<infoBoardMove>();
			move.goalPosition1 = new Vector2(0, y);
			move.goalPosition2 = new Vector2(-590, y);
			move.image = Pic("image", b.transform, -100, 0);
			move.image2 = Pic("image2", b.transform, 100, 0);
			move.infoText = Label("text", b.transform);
			var info = b.Add<T>();
			// Scenes.Set gets the component and a member name, so one generic builder serves
			// foodInfomation, eventInfomation and CustomerInfo alike.
			Scenes.Set(info, "image", Pic("icon", b.transform, -150, 0));
			Scenes.Set(info, "text", Label("info", b.transform, "", 0, -20));
			return b;
		}

		static GameObject InfoPrefab(string name, string text)
		{
			var p = Prefab(name);
			var info = p.Add<infomation>();
			// The image is the prefab root's own Image, not a child.
			info.image = p.Add<Image>();
			info.text = Label("text", p.transform, text);
			return p;
		}

		static GameObject BuildInfoPrefab()
		{
			// New on each call; gameManager and buildManager each get their own.
			var p = Prefab("buildInfo");
			p.Add<Image>();
			p.Add<buildInfomation>().infoText = Label("text", p.transform);
			return p;
		}

		static GameObject StoryInfoPrefab()
		{
			var p = Prefab("storyInfo");
			// It starts 590 to the right at row 200 and moves to the middle, then to 590 on the
			// left, a path that mirrors itself.
			p.transform.localPosition = new Vector3(590, 200, 0);
			p.Add<Image>();
			Label("text", p.transform, "a new story");
			var move = p.Add<infoStoryBoardMove>();
			move.goalPosition1 = new Vector2(0, 200);
			move.goalPosition2 = new Vector2(-590, 200);
			return p;
		}

		static GameObject LevelUpInfoPrefab()
		{
			var p = Prefab("shopLevelUpInfo");
			p.Add<Image>();
			Label("text", p.transform, "shop level up");
			// Shares the one confetti spawner with the fever prefab.
			p.Add<levelupEffect>().confetti = CreateConfettiPrefab();
			return p;
		}

		/// <summary>
		/// Cache for the confetti spawner prefab, shared by the level-up and fever prefabs.
		/// </summary>
		static GameObject confettiPrefab;
		static GameObject CreateConfettiPrefab()
		{
			if (confettiPrefab != null) return confettiPrefab;
			var piece = Prefab("Confetti", false);
			piece.Add<SpriteRenderer>();
			// One confetti piece with four colour sprites, confetti0 to confetti3.
			piece.Add<Confetti>().colorSprite = Sprites("confetti", 4);
			// The cache is set only after the piece is made; the spawner then points at that
			// piece.
			confettiPrefab = Prefab("CreateConfetti", false);
			confettiPrefab.Add<CreateConfetti>().confettiObj = piece;
			return confettiPrefab;
		}

		static GameObject FeverPrefab()
		{
			var f = Prefab("fever");
			var fv = f.Add<fever>();
			fv.gage = Pic("gage", f.transform);
			fv.confettiPrefab = CreateConfettiPrefab();
			fv.infoObj = Label("feverInfo", f.transform, "FEVER").gameObject;
			return f;
		}

		static GameObject ReviewPrefab()
		{
			var r = Prefab("ReviewWindow");
			r.Add<Image>();
			Label("text", r.transform, "please review");
			Button("review", r.transform, 0, 0).Add<ReviewButton>();
			Button("close", r.transform, 0, -100).Add<CloseSnsWindow>();
			return r;
		}

		static GameObject AdWindowPrefab()
		{
			var w = Prefab("AdWindow");
			w.Add<Image>();
			w.Add<AdWindow>();
			Label("text", w.transform, "watch an ad for a present?");
			return w;
		}

		static GameObject HelpPrefab()
		{
			// A help prefab with the same three pages as the scene's HelpManager, but a separate
			// object that the option window creates.
			var h = Prefab("HelpManager", false);
			h.Add<HelpManager>().zukanPageMax = 2;
			for (int i = 0; i <= 2; i++) Pic("helpPage" + (i + 1), h.transform, 640 * i, 0);
			return h;
		}

		static GameObject TanzakuPrefab()
		{
			var t = Prefab("tanzakuDetail");
			var td = t.Add<tanzakuDetail>();
			// The image is the root's own Image, with eight sprites, tanzaku0 to tanzaku7.
			td.image = t.Add<Image>();
			td.spriteList = Sprites("tanzaku", 8);
			return t;
		}

		static GameObject EventManagerPrefab()
		{
			var e = Prefab("EventManager");
			e.Add<Image>();
			e.Add<eventBG>();
			// The box takes Screen.width and Screen.height as they are when Build runs; later
			// screen changes do not resize it.
			e.Box(Screen.width, Screen.height);
			var em = e.Add<EventManager>();
			// Index 0 is the left message and index 1 the right one, matching the order of the two
			// faces.
			em.messagePrefab = new[] { MessagePrefab("messageLeft"), MessagePrefab("messageRight") };
			em.face = new[] { Pic("leftFace", e.transform, -200, 300), Pic("rightFace", e.transform, 200, 300) };
			em.nameText = Label("name", e.transform, "", 200, 200);
			em.scrollBar = Ui("scrollBar", e.transform, 300, 0);
			em.scrollBar.Add<Scrollbar>();
			em.messageWindow = Ui("messageWindow", e.transform).Add<VerticalLayoutGroup>();
			Button("skip", e.transform, 250, 480);
			Ui("canvasEffectReverse", e.transform);
			// The three end buttons are prefabs of their own, not children of this one;
			// EventManager gets their RectTransforms.
			var finish = LastButton("finishButton");
			finish.Add<finishButton>();
			em.finishButton = (RectTransform)finish.transform;
			var tanzaku = LastButton("tanzakuButton");
			tanzaku.Add<gotoTanzaku>().tanzakuDetail = TanzakuPrefab();
			em.tanzakuButton = (RectTransform)tanzaku.transform;
			var ending = LastButton("endingButton");
			// The ending group is a separate prefab that the ending button creates.
			var grp = Prefab("EndingGrp");
			var move = grp.Add<EndingMove>();
			move.endingBg = Pic("endingBg", grp.transform);
			move.endingText = Pic("endingText", grp.transform);
			ending.Add<gotoEnding>().endingObject = grp;
			em.endingButton = (RectTransform)ending.transform;
			return e;
		}

		/// <summary>The button under a talk's last message; EventManager moves the messages up by its height, so they stay clear of it.</summary>
		static GameObject LastButton(string name)
		{
			var b = Prefab(name);
			b.Add<Image>();
			b.Add<Button>();
			((RectTransform)b.transform).sizeDelta = new Vector2(400, 160);
			return b;
		}

		static RectTransform MessagePrefab(string name)
		{
			var m = Prefab(name);
			m.Add<Image>();
			// The LayoutElement lets the VerticalLayoutGroup of messageWindow size each message.
			m.Add<LayoutElement>();
			m.Add<messageFace>().text = Label("text", m.transform);
			return (RectTransform)m.transform;
		}

		static GameObject ZukanDetailPrefab()
		{
			var d = Prefab("zukanDetail");
			d.Add<Image>();
			var zd = d.Add<zukanDetail>();
			zd.customerName = Label("name", d.transform, "", 0, 400);
			zd.explain = Label("explain", d.transform, "", 0, 350);
			zd.customerImage = Pic("image", d.transform, -200, 300);
			// Three favourite-food slots 150 apart at x -150, 0, 150: text at y 200, image at y
			// 230.
			zd.favFoodText = Enumerable.Range(0, 3).Select(i => Label("favFoodText" + i, d.transform, "", -150 + 150 * i, 200)).ToArray();
			zd.favFoodImage = Enumerable.Range(0, 3).Select(i => Pic("favFoodImage" + i, d.transform, -150 + 150 * i, 230)).ToArray();
			// Seven day labels 80 apart from x -240 to 240, each showing one character of the
			// seven-character string, in order.
			zd.favDay = Enumerable.Range(0, 7).Select(i => Label("favDay" + i, d.transform, "月火水木金土日".Substring(i, 1), -240 + 80 * i, 150)).ToArray();
			zd.circle = Pic("circle", d.transform, 200, 300);
			zd.percent = Label("percent", d.transform, "", 200, 300);
			// Ten story rows with food, 50 apart from y 100 down to -350.
			zd.eventList = Enumerable.Range(0, 10).Select(i => StoryRow(d.transform, i, 100 - 50 * i, true)).ToArray();
			zd.needFoodSafixMessage = "STR_NEED_FOOD";
			zd.needFoodBase = Pic("needFoodBase", d.transform, 0, -420);
			zd.needFoodImage = Pic("needFoodImage", d.transform, -100, -420);
			zd.needFoodText = Label("needFoodText", d.transform, "", 50, -420);
			zd.tanzakuIcon = Button("tanzakuIcon", d.transform, 250, 400);
			// Each detail has its own tanzaku prefab, made anew per call.
			zd.tanzakuDetail = TanzakuPrefab();
			Button("closeButton", d.transform, 280, 500).Add<closeButton>();
			return d;
		}

		static GameObject StoryRow(Transform parent, int index, float y, bool withFood)
		{
			var row = Button("story" + (index + 1), parent, 0, y);
			var sb = row.Add<storyButton>();
			// talkIndex counts from 0, while the object name counts from 1: index 0 is "story1".
			sb.talkIndex = index;
			sb.text = Label("title", row.transform);
			sb.storyNewMark = Pic("newMark", row.transform, -200, 0).gameObject;
			// Only rows in the customer detail carry the food and satisfaction parts; the cook's
			// story rows have none.
			if (withFood)
			{
				sb.food = Pic("food", row.transform, 150, 0);
				sb.satisfaction = Label("satisfaction", row.transform, "", 200, 0);
				sb.satisfactionTitle = Label("satisfactionTitle", row.transform, "", 100, 0);
			}
			return row;
		}

		static GameObject StoryZukanPrefab()
		{
			var s = Prefab("storyZukan");
			s.Add<Image>();
			// Fourteen rows 60 apart from y 400 down to -380, without food.
			s.Add<storyZukan>().eventList = Enumerable.Range(0, 14).Select(i => StoryRow(s.transform, i, 400 - 60 * i, false)).ToArray();
			Button("prevButton", s.transform, -280, 500);
			Button("closeButton", s.transform, 280, 500).Add<closeButton>();
			return s;
		}
	}
}
