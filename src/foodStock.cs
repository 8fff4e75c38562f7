/*
 * One stock slot on the UI, showing a food sprite and its count. The first Create overload starts
 * a fresh batch, and the second restores a saved count and reservation. Reserve, KillReserve and
 * Consume track how many units customers have already claimed, and canOrder uses that. OnClick
 * refuses when another batch would exceed 99. Otherwise it spawns one greenButton that remembers
 * this stock, and ONTap01 later opens the cook window for that button's food and removes the
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class foodStock : MonoBehaviour {

	public GameObject cookWindow;

	public Text	numText;
	public int	foodID;
	public int	foodNum;
	public int	reserveNum;

	public GameObject greenButton;

	// Use this for initialization
	void Start () {
		// First sibling is drawn first, so the stock sits behind later UI under the same parent.
		transform.SetAsFirstSibling();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// 追加
	public void Create(int id){
		// A fresh batch sets the tutorial's food-complete flag; a restore does not.
		tutorialManager.isFoodComp = true;

		foodID = id;
		var image = GetComponent<Image>();
		image.sprite = scriptManager.foodManagerScript.GetSprite (foodID);
		// A new batch starts at one cook's worth of units.
		foodNum = scriptManager.foodManagerScript.GetNumPerCook (id);
		numText.text = foodNum.ToString();
		reserveNum = 0;
	}
	// セーブデータから復元
	public void Create(int id, int num,int reserve){
		foodID = id;
		var image = GetComponent<Image>();
		image.sprite = scriptManager.foodManagerScript.GetSprite (foodID);
		foodNum = num;
		numText.text = foodNum.ToString();
		reserveNum = reserve;
	}

	// 消費
	public void Consume(){
		// Nothing is changed at zero.
		if(foodNum <= 0){
			return;
		}
		foodNum--;
		// Each consumed unit also releases one reservation.
		reserveNum--;

		numText.text = foodNum.ToString();

		if (foodNum == 0) {
			// The slot removes itself when empty.
			Destroy (gameObject);
		}
	}

	// 追加加算可能か
	public bool canAdd() {
		int num = scriptManager.foodManagerScript.GetNumPerCook (foodID);
		// The count is capped at 99: 94 + 5 = 99 is allowed, and 95 + 5 = 100 is refused.
		if (foodNum + num > 99) {
			return false;
		}
		return true;
	}

	// 加算
	public void AddFoodNum(){
		foodNum += scriptManager.foodManagerScript.GetNumPerCook (foodID);
		numText.text = foodNum.ToString();
	}
	// 予約
	public void Reserve(){
		reserveNum++;
	}
	// 予約取り消し
	public void KillReserve() {
		reserveNum = 0;
	}
	// 注文可能か
	public bool canOrder(){
		if (foodNum <= 0) {
			return false;
		}
		// When every remaining unit is reserved, nothing is left to order, for example 3 in stock
		// with 3 reserved.
		if (foodNum == reserveNum) {
			return false;
		}
		return true;
	}

	// クリック時
	public string noMoreCook = ("烤串太多放不下了");
	public void OnClick() {

		// 在庫制限に引っかかったときの処理
		if (!canAdd ()) {
			scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_CANCEL);
			scriptManager.infomationManagerScript.CreateErrorInfo (noMoreCook);
			return;
		}

		scriptManager.soundManagerScript.PlaySE (SoundManager.SE.BUTTON_OK);

		// チュートリアル情報取得
		if (PlayerPrefs.GetInt ("START") == 0)
		{
			// Only one green button may exist at a time. The two branches differ only in the
			// parent: "AnNiuParent" when START is 0, otherwise the canvas root.
			if (GameObject.Find ("Canvas/Image(Clone)") != null)
			{
				return;
			}
			else
			{
				GameObject greenButtonObj = Instantiate (greenButton);

				greenButtonObj.transform.SetParent (GameObject.Find ("Canvas/AnNiuParent").transform, false);

				greenButtonObj.GetComponent<MyTest01> ().obj = gameObject;
				greenButtonObj.GetComponent<MyTest01> ().index = foodID;
			}

		}
		else
		{
			if (GameObject.Find ("Canvas/Image(Clone)") != null)
			{
				return;
			}
			else
			{
				GameObject greenButtonObj = Instantiate (greenButton);

				greenButtonObj.transform.SetParent (GameObject.Find ("Canvas").transform, false);

				greenButtonObj.GetComponent<MyTest01> ().obj = gameObject;
				greenButtonObj.GetComponent<MyTest01> ().index = foodID;
			}
		}

		// tutorial
		GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
	}

	public void ONTap01(){
	
	
		GameObject obj = Instantiate (cookWindow);
		obj.transform.SetParent (GameObject.Find ("FoodDetail").transform, false);
	
		// This reads the food id from the existing green button, which must still be present,
		// before destroying it.
		obj.SendMessage ("SetFoodID", GameObject.Find ("Canvas/Image(Clone)").GetComponent<MyTest01> ().index);
		Destroy (GameObject.Find("Canvas/Image(Clone)"));
	}
}
