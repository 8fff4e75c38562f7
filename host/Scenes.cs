using System;
using System.Linq;
using Pririmex.Ads;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using static Host.Kit;

namespace Host
{
	/// <summary>The game's scenes, built in code from the real classes: title (the first), HouseAd and main.</summary>
	public static class Scenes
	{
		/// <summary>Registers the scenes and loads the title scene, as the player does at launch.</summary>
		public static void Start()
		{
			Engine.RegisterScene("title", () => Built(Title));
			Engine.RegisterScene("HouseAd", () => Built(HouseAd));
			Engine.RegisterScene("main", () => Built(MainScene.Build));
			Engine.LoadScene("title", false);
		}

		/// <summary>Runs a builder, then fills the still-null inspector fields of what it made.</summary>
		static void Built(Action build)
		{
			var before = Engine.Live().ToHashSet();
			build();
			Fill(Engine.Live().Where(g => !before.Contains(g)));
		}

		public static GameObject Camera()
		{
			var cam = Go("camera", null, 0, 0, -1000);
			cam.tag = "MainCamera";
			cam.Add<Camera>();
			return cam;
		}

		static void Title()
		{
			Camera();
			var canvas = Ui("Canvas").transform;
			Pic("titleBg", canvas);

			var sound = Go("SoundManager").Add<SoundManager>();
			sound.BGM_Tbl = Enum.GetNames(typeof(SoundManager.BGM)).Select(n => new AudioClip { name = "bgm_" + n }).ToArray();
			sound.SE_Tbl = Enum.GetNames(typeof(SoundManager.SE)).Select(n => new AudioClip { name = "se_" + n }).ToArray();

			Go("localizeManager").Add<localizeManager>().currentLanguage = localizeManager.LANGUAGE.CN;

			var font = Go("fontManager").Add<fontManager>();
			font.fontColor = new[] { Color.black, Color.white, Color.red, new Color(0, 0, 1), new Color(1, 1, 0), new Color(1, 0.5f, 0), new Color(0.4f, 0.2f, 0.1f), Color.white };
			font.fontSize = new[] { 16, 20, 24, 28, 32, 40 };

			BackKeyManager(canvas);
			var flyer = Go("AppsFlyerTrackerCallbacks").Add<MyAppsFlyer>();
			flyer.devKey = "devkey";
			flyer.packageName = "restaurant";

			var title = Go("Title").Add<Title>();
			title.logo = Pic("logo", canvas).gameObject;
		}

		/// <summary>The back key's quit panel: BackKeyButton on its root (TapEnd, TapReturn).</summary>
		public static void BackKeyManager(Transform canvas)
		{
			var panel = Prefab("BackKeyPanel");
			panel.Add<Image>().sprite = Sprite("backKeyPanel");
			panel.Add<BackKeyButton>();
			Label("message", panel.transform, "quit?");
			Go("BackKeyManager").Add<BackKey>().backKeyPrefab = panel;
		}

		static void HouseAd()
		{
			var manager = Go("HouseAdManager");
			var canvas = Ui("HouseAdCanvas").transform;
			var dialog = Pic("dialog", canvas).gameObject;
			var banner = Button("localBanner", canvas);
			var indicator = Ui("indicator", canvas);
			indicator.Add<Indicator>();
			var ad = manager.Add<HouseAdManager>();
			Set(ad, "_dialog", dialog);
			Set(ad, "_localBanner", banner);
			Set(ad, "_indicator", indicator);
		}

		/// <summary>Sets a [SerializeField] private inspector field, as the scene file would.</summary>
		public static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
		}
	}
}
