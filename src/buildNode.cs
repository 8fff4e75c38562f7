/*
 * One row in the build list. Init is sent an ID by buildContent; it fills the sprite and texts,
 * marks unmet cost or level in red, and covers the row when its prerequisite is unbuilt. Update
 * recolours every frame against current money and level, and OnEnable reruns Init whenever the
 * list is shown again. canBuild is the click-time check that also shows the error message.
 */
using UnityEngine;
using UnityEngine.UI;

public class buildNode : MonoBehaviour {

	public Image	image;
	public Sprite[]	spriteList;
	public Text		nameText;
	[Multiline]
	public Text		effectText;
	public Text		shopLevelText;
	public Text		costText;
	public Button	button;
	public Image	doneImage;
	public Image	cover;
	public Text		needText;
	public GameObject newMark;

	/// <summary>
	/// -1 until Init runs; OnEnable skips its refresh while it is still -1.
	/// </summary>
	private int ID = -1;

	public string moneyError = "お金が足りていません！";
	public string shopLvError = "お店Lvが足りていません！";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame starts from brown and turns red only where money or shop level falls short,
		// replacing the white colour Init set.
		costText.color = scriptManager.fontManagerScript.GetColor (fontManager.FONTCOLOR.OUTLINEBROWN);
		shopLevelText.color = scriptManager.fontManagerScript.GetColor (fontManager.FONTCOLOR.OUTLINEBROWN);
		button.interactable = !cover.enabled;
		if (scriptManager.gameManagerScript.money < scriptManager.buildManagerScript.GetCost (ID)) {
			costText.color = scriptManager.fontManagerScript.GetColor(fontManager.FONTCOLOR.RED);
		}

		if (scriptManager.shopLvManagerScript.GetLv () < scriptManager.buildManagerScript.GetShopLevel (ID)) {
			shopLevelText.color = scriptManager.fontManagerScript.GetColor(fontManager.FONTCOLOR.RED);
		}

		if (scriptManager.buildManagerScript.IsBuild (ID)) {
			doneImage.enabled = true;
			button.interactable = false;
		}
	}

	void Init(int id) {
		ID = id;

		// spriteList is indexed by upgrade ID, so it needs an entry for every ID used.
		image.sprite = spriteList [id];
		nameText.text = scriptManager.buildManagerScript.GetName (id);
		shopLevelText.text = scriptManager.buildManagerScript.GetShopLevel (id).ToString();
		costText.text = scriptManager.buildManagerScript.GetCost (id).ToString();

		effectText.text = scriptManager.buildManagerScript.GetEffectStr (id);

		costText.color = scriptManager.fontManagerScript.GetColor(fontManager.FONTCOLOR.WHITE);
		shopLevelText.color = scriptManager.fontManagerScript.GetColor(fontManager.FONTCOLOR.WHITE);
		button.interactable = true;
		cover.enabled = false;
		needText.enabled = false;

		if (scriptManager.gameManagerScript.money < scriptManager.buildManagerScript.GetCost (id)) {
			costText.color = scriptManager.fontManagerScript.GetColor(fontManager.FONTCOLOR.RED);
		}

		if (scriptManager.shopLvManagerScript.GetLv () < scriptManager.buildManagerScript.GetShopLevel (id)) {
			shopLevelText.color = scriptManager.fontManagerScript.GetColor(fontManager.FONTCOLOR.RED);
		}

		// needBuild of -1 means no prerequisite; otherwise the row is locked until that ID is
		// built.
		if (scriptManager.buildManagerScript.GetNeedBuild (id) != -1) {
			if (!scriptManager.buildManagerScript.IsBuild (scriptManager.buildManagerScript.GetNeedBuild (id))) {
				button.interactable = false;
				cover.enabled = true;
				needText.enabled = true;
				needText.text = scriptManager.buildManagerScript.GetNeedStr (id);
			}
		}

		doneImage.enabled = false;
		if (scriptManager.buildManagerScript.IsBuild (id)) {
			doneImage.enabled = true;
			button.interactable = false;
		}

		newMark.SetActive (scriptManager.buildManagerScript.isNew (id));
	}

	/// <summary>
	/// OnEnable also fires at instantiation, before Init has set an ID, which is why the -1 check
	/// is needed.
	/// </summary>
	void OnEnable () {
		if (ID != -1) {
			newMark.SetActive (scriptManager.buildManagerScript.isNew (ID));
			Init (ID);
		}
	}

	public int GetID() {
		return ID;
	}

	/// <summary>
	/// Checks money first, then shop level, so at most one error is shown per tap; a failure also
	/// turns the matching text red.
	/// </summary>
	public bool canBuild() {
		//お金いる
		if (scriptManager.gameManagerScript.money < scriptManager.buildManagerScript.GetCost (ID)) {
			costText.color = scriptManager.fontManagerScript.GetColor(fontManager.FONTCOLOR.RED);
			scriptManager.infomationManagerScript.CreateErrorInfo (scriptManager.localizeManagerScript.GetString(moneyError));
			return false;
		}

		if (scriptManager.shopLvManagerScript.GetLv () < scriptManager.buildManagerScript.GetShopLevel (ID)) {
			shopLevelText.color = scriptManager.fontManagerScript.GetColor(fontManager.FONTCOLOR.RED);
			scriptManager.infomationManagerScript.CreateErrorInfo (scriptManager.localizeManagerScript.GetString(shopLvError));
			return false;
		}

		return true;
	}
}
