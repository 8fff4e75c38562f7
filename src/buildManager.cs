/*
 * Holds the table of buildable upgrades and applies them. Build turns on an upgrade's scene
 * object, opens its customer seats and, for some IDs, sets shared static speed and capacity
 * values. A normal build also charges money and shows effects, while isRevival skips that so Load
 * can restore saved upgrades for free. New flags mark upgrades the shop level has reached until
 * they are built, and newMark shows whether any remain.
 */
using UnityEngine;

public class buildManager : MonoBehaviour {

	/// <summary>
	/// Per-upgrade data set in the inspector; needBuild of -1 means no prerequisite.
	/// </summary>
	[System.Serializable]
	public class BUILD
	{
		public int		id;					//!< アイデンティティ.
		public string	name;				//!< 機器の名前.
		public int		cost;				//!< 値段.
		public int		needShopLevel;		//!< 必要なお店ランク.
		public int		needBuild;			//!< 前に必要な設置物.
		public string	detailText;			//!< 詳細の説明.
		[Multiline]
		public string	effectText;			//!< 効果の説明.
		[Multiline]
		public string	needText;			//!< 効果の説明.
		public bool		isBuild;			//!< 設置済み.
		public bool		isNew;				//!< 登場した.
		/// <summary>
		/// Customer place IDs this upgrade opens; an entry of -1 is skipped.
		/// </summary>
		public int[] 	addSeat = new int[addSeatMax];	//!< 使えるようになるお客様のID.
	};

	public const	int	addSeatMax = 2;			//!< 設備で増えるお客様の最大数.

	/// <summary>
	/// These statics are shared by all readers, and in this file only Build assigns them.
	/// </summary>
	public static float	eatSpeed = 1;			//!< 食事にかかる時間(短くするとカウンターが早くなる).
	public static float	cookSpeed = 1;			//!< 調理にかかる時間(短くなる).
	public static int	tableNum = 0;			//!< カウンターに対しての最大同時対応数.
	public static int	eatNum = 3;				//!< 対応できるお客様の数.
	public static float	orderSpeed = 1;			//!< オーダーにかかる時間.
	public static int	feverWeight;			//!< フィーバー時の出現比重.

	/// <summary>
	/// Sizes the arrays, but the loops use buildObj.Length, so the inspector array length decides
	/// how many upgrades there are.
	/// </summary>
	public const int buildMax = 13;								//! 設置物最大数.

	[Multiline]
	public string[]					addInfomation = new string[buildMax];					//!< 設置したときの通知メッセージ.

	public BUILD[]	buildInfo = new BUILD[buildMax];			//!< 設備に対応する情報.
	public GameObject[]				buildObj = new GameObject[buildMax];					//!< 実オブジェ.
	public GameObject				buildInfoUI;			//!< 増設時の通知UI.
	public GameObject				newMark;			//!< 新着表示.

	public GameObject[] 			objList = new GameObject[4];		//!< オブジェ変更に使うゲームオブジェクト郡.
	
	void Awake () {

	}

	//! 設置処理.
	/*!
	  @param[in] id 設置したい設置物のID.
	  @param[in] isRevival リザルトからの復活か否か.
	*/
	public void Build(int id, bool isRevival = false){

		// Debug.Break pauses play in the editor; in a build only the log and the return take
		// effect.
		if (id < 0 || id >= buildObj.Length) {
			Debug.Log("設備の設置で範囲外が指定されました！");
			Debug.Break ();
			return;
		}

		// isBuild is set only when a scene object is assigned, although seats and stats below are
		// still applied.
		if (buildObj [id] != null) {
			buildObj [id].SetActive (true);

			buildInfo [id].isBuild = true;
		}

		for (int i = 0; i < addSeatMax; i++) {
			if (buildInfo [id].addSeat [i] != -1) {
				scriptManager.customerManagerScript.EnablePlace (buildInfo [id].addSeat [i]);
			}
		}

		//机の基本サイズ5個 + 3テーブル(イーターが増えたので) = 8個。
        switch (id) {
            // Each case assigns a fixed value instead of scaling one, so building the same ID
            // again changes nothing more.
            case 2:		//調理速度UP(Req4)
				// 134.5 ⇒ 67.25に変更。
                cookSpeed = 0.5f;
				objList [0].SetActive (false);
				objList [1].SetActive (false);
				objList [2].SetActive (false);
				objList [3].SetActive (false);
                break;

            case 3:		//2テーブル(Req4)
				tableNum = 1;
				break;
			
			case 5:
				tableNum = 2;
				break;

            case 7:		//オーダー速度UP(Req7)
				orderSpeed = 0.25f;
				objList [4].SetActive (false);
                break;

            case 8:		//客の食事速度UP(Req9)
				eatSpeed = 0.5f;
				break;

			case 9:		//フィーバー時の出現比重UP(Req9)
				feverWeight = 10;
                break;

            default:
                break;
        }

		// Revival builds come from Load, so cost, sound, effect and notice are skipped.
		if (!isRevival) {

			scriptManager.soundManagerScript.PlaySE (SoundManager.SE.JIN_BUILD);

			scriptManager.gameManagerScript.SubMoney (buildInfo [id].cost);

			// Uses buildObj[id] without a null check, so a normal build needs the scene object
			// assigned.
			scriptManager.effectManagerScript.EntryAddBuildEffect (buildObj [id].transform.position);

			GameObject info = Instantiate (buildInfoUI);
			// addInfomation[id] is a localization key, not display text.
			info.GetComponent<buildInfomation> ().SetText (scriptManager.localizeManagerScript.GetString (addInfomation [id]));

			info.transform.SetParent (GameObject.Find ("Canvas").transform, false);
		}

    }

	//! 設置状態の取得.
	/*!
	  @param[in] id 設置していないか調べたい設置物のID.
	  @return 設置しているか？
	*/
	public bool IsBuild(int id) {
		return buildInfo [id].isBuild;
	}

	//! 名前取得.
	/*!
	  @param[in] id 名前を調べたい設置物のID.
	  @return 設置物の名前.
	*/
	public string GetName(int id) {
		return scriptManager.localizeManagerScript.GetString(buildInfo [id].name);
	}

	//! 値段取得.
	/*!
	  @param[in] id 値段を調べたい設置物のID.
	  @return 設置物の値段.
	*/
	public int GetCost(int id) {
		return buildInfo [id].cost;
	}

	//! 必要なお店段階取得.
	/*!
	  @param[in] id 必要お店段階を調べたい設置物のID.
	  @return 設置物のお店段階.
	*/
	public int GetShopLevel(int id) {
		return buildInfo [id].needShopLevel;
	}

	//! 効果テキスト取得.
	/*!
	  @param[in] id 効果テキストを調べたい設置物のID.
	  @return 設置物の効果テキスト.
	*/
	public string GetEffectStr(int id) {
		return scriptManager.localizeManagerScript.GetString(buildInfo [id].effectText);
	}

	//! 必要文テキスト取得.
	/*!
	  @param[in] id 必要文テキストを調べたい設置物のID.
	  @return 設置物の必要文テキスト.
	*/
	public string GetNeedStr(int id) {
		return scriptManager.localizeManagerScript.GetString(buildInfo [id].needText);
	}

	//! 詳細文テキスト取得.
	/*!
	  @param[in] id 詳細文テキストを調べたい設置物のID.
	  @return 設置物の詳細文テキスト.
	*/
	public string GetDetailStr(int id) {
		return scriptManager.localizeManagerScript.GetString(buildInfo [id].detailText);
	}

	//! 必要な設置物取得.
	/*!
	  @param[in] id 必要な設置物を調べたい設置物のID.
	  @return 必要とする設置物のID.
	*/
	public int GetNeedBuild(int id) {
		return buildInfo [id].needBuild;
	}

	//! 新アイテム取得.
	/*!
	再度チェックを取る時に使う.
	*/
	public void isNew() {
		// Marks every unbuilt upgrade whose needShopLevel is at or below the current level; at
		// level 3, for example, upgrades needing 0 to 3 are flagged. This method only sets flags
		// and never clears them.
		int nowLevel = scriptManager.shopLvManagerScript.GetLv ();
		for (int i = 0; i < buildObj.Length; i++) {
			if (!buildInfo [i].isBuild && nowLevel >= (buildInfo [i].needShopLevel)) {
				buildInfo [i].isNew = true;
			}
		}

		newMark.SetActive (isThereNew ());
	}

	//! 新商品確認.
	/*!
	  @param[in] buildIndex 新着か調べたい設置物のID.
	  @return 新商品か否か.
	*/
	public bool isNew(int buildIndex) {
		return buildInfo[buildIndex].isNew;
	}

	//! 新着削除.
	/*!
	  @param[in] buildIndex 新着を消したい設置物のID.
	*/
	public void deleteNew(int buildIndex) {
		// Clearing one flag also refreshes the shared newMark, which stays on while any other flag
		// is set.
		buildInfo [buildIndex].isNew = false;

		newMark.SetActive (isThereNew ());
	}

	//! 新商品があるか.
	/*!
	  @return 新商品があるか？
	*/
	public bool isThereNew() {
		for (int i = 0; i < buildObj.Length; i++) {
			if (buildInfo[i].isNew) {
				return true;
			}
		}

		return false;
	}

	//! 全アイテム設置.
	/*!
	*/
	public void BuildAll() {
		// Uses the normal path for each ID, so each one charges its cost and shows its notice.
		for (int i = 0; i < buildObj.Length; i++) {
			Build (i);
		}
	}

	//! セーブ処理.
	/*!
	Key("buildInfoIs" + "Build" or "New" + "i")
	*/
	public void Save() {
		// Keys are prefix plus index, for example "buildInfoIsBuild4", and values are
		// bool.ToString strings ("True" or "False").
		for (int i = 0; i < buildInfo.Length; i++) {
			PlayerPrefs.SetString ("buildInfoIsBuild" + i.ToString (), buildInfo [i].isBuild.ToString ());
			PlayerPrefs.SetString ("buildInfoIsNew" + i.ToString (), buildInfo [i].isNew.ToString ());
		}
	}

	//! ロード処理.
	/*!
	*/
	public void Load() {

		// Hides every object and clears isBuild first, so the saved state replaces whatever the
		// scene started with.
		for (int i = 0; i < buildObj.Length; i++) {
			buildInfo [i].isBuild = false;
			if (buildObj [i] != null) {
				buildObj [i].SetActive (false);
			}
		}

		// Index 0's key counts as proof that a save exists; if any later index is missing,
		// bool.Parse throws.
		if (PlayerPrefs.HasKey ("buildInfoIsBuild" + "0")) {

			for (int i = 0; i < buildInfo.Length; i++) {

				buildInfo [i].isBuild = bool.Parse(PlayerPrefs.GetString ("buildInfoIsBuild" + i.ToString ()));
				buildInfo [i].isNew = bool.Parse(PlayerPrefs.GetString ("buildInfoIsNew" + i.ToString ()));

				if (buildInfo [i].isBuild) {
					// Revival rebuild reapplies seats, objects and static stats without charging
					// again.
					Build (i, true);
				}
			}
		}

		newMark.SetActive (isThereNew ());
	}
}
