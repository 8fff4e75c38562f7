/*
 * Fills one food entry in a list from foodManagerScript for a given id. Init first re-enables
 * every widget and resets the tint and background. It then writes the name, level, XP progress,
 * cost, life and new mark. Finally it branches on canCook. A locked entry is dimmed, loses its
 * stats and cook button, and shows the base food and level it needs. A cookable entry hides those
 * requirement widgets. Because of the reset, calling Init again with another id leaves nothing
 * hidden from an earlier locked state.
 */
using UnityEngine;
using UnityEngine.UI;

public class foodNode : MonoBehaviour {

	public GameObject	food;
	public GameObject	cost;
	public Image		nameImage;
	public Image        lvlImage;

	public Sprite		CookBGSprite;
	public Sprite		cantCookBGSprite;

	public Text			costText;
	public Text			lifeText;
	public Text			lvlText;
	public Text			nextLvlText;
	public Text			lvlInfoText;

	public GameObject	cookButton;

	public Image		needFood;
	public Text			needLvl;

	public GameObject	newMark;

	public Text			cantCookText;
	public Text			needFoodCaptionText;
	public Text			needFoodNameText;

	/// <summary>
	/// -1 marks a node that Init has not filled yet.
	/// </summary>
	public int			ID = -1;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void Init(int id){

		// Everything is switched on first, and the locked or cookable branch below then turns off
		// what it does not use.
		nameImage.enabled 		= true;
        lvlImage.gameObject.SetActive(true);
        lvlText.enabled			= true;
		nextLvlText.enabled		= true;
		costText.enabled 		= true;
		lifeText.enabled 		= true;

		cookButton.SetActive(true);

		needFood.enabled		= true;
		needLvl.enabled			= true;

		cantCookText.enabled = true;
		needFoodCaptionText.enabled = true;
		needFoodNameText.enabled = true;

		// White means an untinted sprite; the locked branch overrides it with grey.
		food.GetComponent<Image>().color = new Color (1.0f, 1.0f, 1.0f);
		GetComponent<Image>().sprite = CookBGSprite;

		ID = id;

		food.GetComponent<Image>().sprite = scriptManager.foodManagerScript.GetSprite(id);

		nameImage.sprite = scriptManager.foodManagerScript.GetFoodNameSprite(id);

		lvlText.text = "Lv" + scriptManager.foodManagerScript.GetLevel(id).ToString();

		// At max level there is no next threshold, so "---" is shown instead of a progress ratio.
		if(scriptManager.foodManagerScript.GetLevel(id) == scriptManager.foodManagerScript.GetMaxLevel()){
			nextLvlText.text = "---";
		}
		else{
			// D2 pads to two digits, so 7 XP of 15 shows as "07/15".
			nextLvlText.text = scriptManager.foodManagerScript.GetXP(id).ToString ("D2") + "/" + scriptManager.foodManagerScript.GetNextLevel (id).ToString ("D2");
		}
			
		costText.text = scriptManager.foodManagerScript.GetCost(id).ToString();
		lifeText.text = scriptManager.foodManagerScript.GetLife(id).ToString();

		newMark.SetActive (scriptManager.foodManagerScript.isNew (id));

		if(!scriptManager.foodManagerScript.canCook(id)){
			// A 0.4 grey multiplies the sprite's colours down to dim it.
			food.GetComponent<Image> ().color = new Color (0.4f, 0.4f, 0.4f);
			lvlImage.gameObject.SetActive (false);
			lvlText.enabled = false;
			nextLvlText.enabled = false;
			costText.enabled = false;
			lifeText.enabled = false;

			cookButton.SetActive(false);

			GetComponent<Image>().sprite = cantCookBGSprite;

			// The required base food is looked up from this id, and its sprite, name and level
			// fill the requirement area.
			needFood.sprite = scriptManager.foodManagerScript.GetSprite (scriptManager.foodManagerScript.GetBaseFoodID (id));
			needFoodNameText.text = scriptManager.foodManagerScript.GetFoodName(scriptManager.foodManagerScript.GetBaseFoodID (id));	
			needLvl.text = "Lv" + scriptManager.foodManagerScript.GetBaseFoodlevel (id).ToString ();
		}
		else{
			// A cookable entry needs no requirement display.
			needFood.enabled		= false;
			needLvl.enabled			= false;

			cantCookText.enabled = false;
			needFoodCaptionText.enabled = false;
			needFoodNameText.enabled = false;

		}	
	}

	void OnEnable(){
		if (ID != -1) {
		}
	}
}
