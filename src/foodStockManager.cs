/*
 * Manages the food stock slots. stockObjList can hold stockMax (6) objects, but only the first
 * GetStockMax() = 2 + 2 × tableNum are used. Stack charges life and queues a food on the single
 * timer object named "foodTimer", creating it if needed. AddStock merges finished food into a slot
 * with the same id or fills the first empty slot, and DelStock consumes one unit. canStock and
 * isCokking simulate where the timer's queued foods would land. GetCanOrderFood picks a customer's
 * order by a fixed priority. Save and Load write each slot and the timer to PlayerPrefs, keyed by
 * slot index.
 */
using UnityEngine;
using System.Collections;

public class foodStockManager : MonoBehaviour {

	public GameObject foodPrefab;
	public GameObject foodTimerPrefab;

	/// <summary>
	/// Counts occupied slots. AddStock and Load increase it, and DelStock decreases it.
	/// </summary>
	public int			stockNum;	//素材の数
	public const int	stockMax = 6;
	public GameObject[] stockObjList = new GameObject[stockMax];

	// Use this for initialization
	void Start () {		

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// 調理開始
	public void Stack(int id, bool isDoubleXP){

		// Fever mode makes cooking free of life cost.
		if (!scriptManager.gameManagerScript.isFeverMode) {
			scriptManager.cookPointManagerScript.subLife (scriptManager.foodManagerScript.GetLife (id));
		}

		// 料理中の料理がまだあるか
		GameObject objFT = GameObject.Find ("foodTimer");
		// The timer is found by name, which is why a new clone is renamed to "foodTimer".
		if (objFT) {
			foodTimer script = GameObject.Find("foodTimer").GetComponent<foodTimer>();
			script.Add (id, isDoubleXP);
		} else {
			objFT = Instantiate (foodTimerPrefab);
			objFT.transform.SetParent (GameObject.Find ("food").transform, false);
			foodTimer script = objFT.GetComponent<foodTimer> ();
			objFT.name = "foodTimer";
			// A fresh timer is cleared before its first Add.
			script.Clear ();
			script.Add (id, isDoubleXP);
		}
	}
		
	public int GetStockMax() {	
		// With 0 tables this gives 2 slots; with 2 tables it gives 6, which equals stockMax.
		return 2 + buildManager.tableNum*2;
	}
		
	public void AddStock(int id){
		// canStock also counts food still on the timer, so a finished batch is guaranteed a place.
		if (!canStock (id)) {
			return;
		}		

		// 在庫に加える
		// すでに在庫があればそれに追加
		for(int i = 0; i < GetStockMax(); i++){
			// Merging into an existing slot uses AddFoodNum, which does no 99 check; the check is
			// left to canStock.
			if (stockObjList[i] != null) {
				foodStock script = stockObjList [i].GetComponent<foodStock> ();
				if (script.foodID == id) {
					script.AddFoodNum ();
					return;
				}
			}
		}


		// A new slot i is placed at the scene object "foodposition" + (i + 1), for example slot 0
		// at "foodposition1".
		for(int i = 0; i < GetStockMax(); i++){
			if (stockObjList[i]== null) {
				GameObject canvasObj = GameObject.Find ("Canvas");
				string positionName = "foodposition";
				positionName += (i+1).ToString ();
				GameObject obj = Instantiate (foodPrefab, transform.position, Quaternion.identity);
				obj.transform.SetParent (canvasObj.transform, false);
				Vector3 position = GameObject.Find (positionName).transform.position;
				obj.transform.position = position;

				// The one-argument Create starts a fresh batch.
				obj.SendMessage ("Create", id);
				stockObjList [i] = obj;
				stockNum++;

				scriptManager.effectManagerScript.EntryAddFoodEffect (position);
				scriptManager.soundManagerScript.PlaySE (SoundManager.SE.JIN_FOOD);
				break;
			}
		}
	}
		
	public void DelStock(int id){
		// Only the first slot with this id is consumed. Consume may already destroy the object at
		// zero, and the slot is also cleared here so the array stays consistent.
		for(int i = 0; i < GetStockMax(); i++){
			if (stockObjList[i]!= null) {
				foodStock script = stockObjList [i].GetComponent<foodStock> ();
				if (script.foodID == id) {
					script.Consume ();
					if (script.foodNum <= 0) {
						Destroy (stockObjList [i]);
						stockObjList [i] = null;
						stockNum--;
					}
					break;
				}
			}
		}
	}

	public void ReserveStock(int id){
		for (int i = 0; i < GetStockMax(); i++) {
			if (stockObjList [i] != null) {
				foodStock script = stockObjList [i].GetComponent<foodStock> ();
				if (script.foodID == id) {
					script.Reserve ();
					break;
				}
			}
		}
	}

	public void deleteReserve (int id) {
		for (int i = 0; i < GetStockMax(); i++) {
			if (stockObjList [i] != null) {
				foodStock script = stockObjList [i].GetComponent<foodStock> ();
				if (script.foodID == id) {
					script.KillReserve ();
					break;
				}
			}
		}
	}

	// 料理を在庫に加えることができるか
	public bool canStock (int id) {
		// Six -1 entries, one per possible slot, mean empty.
		int[] foodIDs = { -1, -1, -1, -1, -1, -1 };
		int[] foodNums = new int[stockMax];

		for (int i = 0; i < GetStockMax(); i++) {
			if (stockObjList [i] != null) {
				foodStock script = stockObjList [i].GetComponent<foodStock> ();
				foodIDs [i] = script.foodID;
				foodNums[i] = script.foodNum;
			}
		}

		// The simulation takes each queued timer food and merges it into the first slot with the
		// same id if the total stays under 99; otherwise it claims the first empty slot. For
		// example, with slot 0 at 95 of id 3 and 5 per cook, 100 is not under 99, so it takes a
		// new slot.
		GameObject obj = GameObject.Find ("foodTimer");
		if (obj != null) {
			for (int i = 0; i < obj.GetComponent<foodTimer> ().GetStackNum (); i++) {
				int cookFoodID = obj.GetComponent<foodTimer> ().GetFoodID (i);
				bool needSlot = true;
				for (int j = 0; j < GetStockMax (); j++) {
					if (needSlot) {
						if (foodIDs [j] == cookFoodID && foodNums [j] + scriptManager.foodManagerScript.GetNumPerCook (cookFoodID) < 99) {
							needSlot = false;
							foodNums [j] += scriptManager.foodManagerScript.GetNumPerCook (cookFoodID);
						}
					}
				}
				if (needSlot) {
					for (int j = 0; j < GetStockMax (); j++) {
						if (foodIDs [j] == -1) {
							foodIDs [j] = cookFoodID;
							foodNums [j] = scriptManager.foodManagerScript.GetNumPerCook (cookFoodID);
							break;
						}
					}
				}
			}
		}
			
		// Stocking is possible if, after the simulation, any slot is free or a slot with this id
		// still has room under 99.
		for(int i = 0; i < GetStockMax(); i++){
			if (foodIDs[i]== -1) {
				return true;
			} else {
				if (foodIDs [i] == id && foodNums [i] + scriptManager.foodManagerScript.GetNumPerCook (id) < 99) {
					return true;
				}
			}
		}
		return false;
	}

	// 料理中か
	public bool isCokking() {
		// Runs the same simulation as canStock, then returns true if any slot would be occupied,
		// whether by stock or by queued food.
		int[] foodIDs = { -1, -1, -1, -1, -1, -1 };
		int[] foodNums = new int[stockMax];

		for (int i = 0; i < GetStockMax(); i++) {
			if (stockObjList [i] != null) {
				foodStock script = stockObjList [i].GetComponent<foodStock> ();
				foodIDs [i] = script.foodID;
				foodNums[i] = script.foodNum;
			}
		}

		GameObject obj = GameObject.Find ("foodTimer");
		if (obj != null) {
			for (int i = 0; i < obj.GetComponent<foodTimer> ().GetStackNum (); i++) {
				int cookFoodID = obj.GetComponent<foodTimer> ().GetFoodID (i);
				bool needSlot = true;
				for (int j = 0; j < GetStockMax (); j++) {
					if (needSlot) {
						if (foodIDs [j] == cookFoodID && foodNums [j] + scriptManager.foodManagerScript.GetNumPerCook (cookFoodID) < 99) {
							needSlot = false;
							foodNums [j] += scriptManager.foodManagerScript.GetNumPerCook (cookFoodID);
						}
					}
				}
				if (needSlot) {
					for (int j = 0; j < GetStockMax (); j++) {
						if (foodIDs [j] == -1) {
							foodIDs [j] = cookFoodID;
							foodNums [j] = scriptManager.foodManagerScript.GetNumPerCook (cookFoodID);
							break;
						}
					}
				}
			}
		}
			
		for(int i = 0; i < GetStockMax(); i++){
			if (foodIDs[i]!= -1) {
				return true;
			}
		}
		return false;
	}

	// index番目の在庫の食べ物のＩＤを返す
	public int GetFoodID(int index){
		// There is no bounds check; index is a raw slot index, not a count of occupied slots.
		if (stockObjList[index] == null) {
			return -1;
		}
		foodStock script = stockObjList [index].GetComponent<foodStock> ();
		return script.foodID;
	}

	// 存在する在庫のnumber番目の食べ物のＩＤを返す
	public int GetFoodIDfromFirst (int number) {
		// Only occupied slots are counted: with slots [null, A, null, B], number 1 returns B.
		int cnt = 0;
		for (int i = 0; i < GetStockMax(); i++) {
			if (stockObjList [i] != null) {
				if (cnt == number) {
					foodStock script = stockObjList [i].GetComponent<foodStock> ();
					return script.foodID;
				}
				cnt++;
			}
		}
		return -1;
	}
		
	public int GetFoodNumFromFirst (int number) {
		int cnt = 0;
		for (int i = 0; i < GetStockMax(); i++) {
			if (stockObjList [i] != null) {
				if (cnt == number) {
					foodStock script = stockObjList [i].GetComponent<foodStock> ();
					return script.foodNum;
				}
				cnt++;
			}
		}
		// A missing entry returns 0 here, while GetFoodIDfromFirst returns -1.
		return 0;
	}
//--------
	private bool isAlreadyOrder(int foodID, int[] orderFoodList){
		// Only the first three order entries are read. A food counts as already ordered if its id
		// is there, or if any ordered food shares its group: type 0, type 1, or any other type. So
		// one order holds at most one food per group.
		if (orderFoodList [0] == foodID || orderFoodList [1] == foodID || orderFoodList [2] == foodID) {
			return true;
		}
			
		bool[] isExist = { false, false, false };
		for (int i = 0; i < 3; i++) {
			if (orderFoodList [i] != -1) {
				switch (scriptManager.foodManagerScript.GetType (orderFoodList [i])) {
				case 0:
					isExist [0] = true;
					break;
				case 1:
					isExist [1] = true;
					break;
				default:
					isExist [2] = true;
					break;
				}
			}
		}

		int j = 0;
		switch (scriptManager.foodManagerScript.GetType (foodID)) {
		case 0:
			j = 0;
			break;
		case 1:
			j = 1;
			break;
		default:
			j = 2;
			break;
		}
		if (isExist [j]) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// foodCategory 0 or 1 matches that type exactly, and 2 matches every other type. Children
	/// never get type 4. Each orderable match is added to RandomEntry with 1, and one is drawn; -1
	/// means no match.
	/// </summary>
	private int OrderFood(customerManager.PARAM param, int[] orderFoodList, int foodCategory){		
		RandomEntry script = GameObject.Find ("randomEntry").GetComponent<RandomEntry> ();
		script.Init ();
		for(int i = 0; i < GetStockMax(); i++){
			if (stockObjList[i] != null) {
				foodStock stock = stockObjList [i].GetComponent<foodStock> ();
				bool isMatch = false;
				if (foodCategory != 2) {
					if (scriptManager.foodManagerScript.GetType (stock.foodID) == foodCategory) {
						isMatch = true;
					}
				} else {
					if (scriptManager.foodManagerScript.GetType (stock.foodID) != 0 &&
					    scriptManager.foodManagerScript.GetType (stock.foodID) != 1) {
						isMatch = true;
					}
				}
				if (param.isChild) {
					if (scriptManager.foodManagerScript.GetType (stock.foodID) == 4) {
						isMatch = false;
					}
				}
				if (isMatch && !isAlreadyOrder(stock.foodID, orderFoodList) && stock.canOrder ()) {
					script.Add (stock.foodID, 1);
				}
			}
		}
		if (!script.isEmpty ()) {
			return script.Get ();
		}
		return -1;

	}
		
	// orderしていない食べ物を返す
	public int GetCanOrderFood(customerManager.PARAM param, int[] orderFoodList) {
		// Order priority is: the customer's needed food, then its favourites, then type 0, type 1,
		// and other types. The first tier with any candidate wins.
		RandomEntry script = GameObject.Find ("randomEntry").GetComponent<RandomEntry> ();
		script.Init ();
		int needFoodID = scriptManager.customerManagerScript.GetNeedFood (param.ID); 
		for(int i = 0; i < GetStockMax(); i++){
			if (stockObjList[i] != null) {
				foodStock stock = stockObjList [i].GetComponent<foodStock> ();
				// This log appears only in development builds.
				if (Debug.isDebugBuild && stockObjList [i]) {
					Debug.Log ("Stock : " + stock.foodID);
				}
				if (needFoodID == stock.foodID && !isAlreadyOrder (stock.foodID, orderFoodList) && stock.canOrder ()) {
					script.Add (stock.foodID, 1);
				}
			}
		}
		if (!script.isEmpty ()) {
			return script.Get();
		}


		script.Init ();
		for(int i = 0; i < GetStockMax(); i++){
			if (stockObjList [i] != null) {
				foodStock stock = stockObjList [i].GetComponent<foodStock> ();
				// A food listed twice in favFood is added twice.
				for (int j = 0; j < customerManager.FAVMAX; j++) {
					if (param.favFood [j] == stock.foodID && !isAlreadyOrder (stock.foodID, orderFoodList) && stock.canOrder ()) {
						script.Add (stock.foodID, 1); 
					}
				}
			}
		}
		if (!script.isEmpty ()) {
			return script.Get ();
		}

		int hotFood = OrderFood (param, orderFoodList, 0);
		if (hotFood != -1) {
			return hotFood;
		}

		int coldFood = OrderFood (param, orderFoodList, 1);
		if (coldFood != -1) {
			return coldFood;
		}

		int otherFood = OrderFood (param, orderFoodList, 2);
		if (otherFood != -1) {
			return otherFood;
		}

		return -1;
	}

	/// <summary>
	/// All used slots are written, with an empty slot saving -1 in all three keys. This way a slot
	/// emptied since the last save is overwritten.
	/// </summary>
	public void Save(){

		for (int i = 0; i < GetStockMax(); i++) {
			if (stockObjList [i] != null) {
				foodStock script = stockObjList [i].GetComponent<foodStock> ();
				PlayerPrefs.SetInt ("stockFoodID" + i.ToString (), script.foodID);
				PlayerPrefs.SetInt ("stockFoodNum" + i.ToString (), script.foodNum);
				PlayerPrefs.SetInt ("stockReserveNum" + i.ToString (), script.reserveNum);
			} else {
				PlayerPrefs.SetInt ("stockFoodID" + i.ToString (), -1);
				PlayerPrefs.SetInt ("stockFoodNum" + i.ToString (), -1);
				PlayerPrefs.SetInt ("stockReserveNum" + i.ToString (), -1);
			}
		}

		// isFoodTimer is 1 when a timer exists, and the timer then saves its own queue; otherwise
		// it is -1.
		if (GameObject.Find ("foodTimer") != null) {
			PlayerPrefs.SetInt ("isFoodTimer", 1);
			GameObject.Find ("foodTimer").GetComponent<foodTimer> ().Save ();
		} else {
			PlayerPrefs.SetInt ("isFoodTimer", -1);
		}
	}

	public void Load(){
		// All six references are cleared, not just the used ones.
		for (int i = 0; i < stockMax; i++) {
			stockObjList [i] = null;
		}

		for (int i = 0; i < GetStockMax(); i++) {
			// A slot is restored only if its key exists and is not -1. It uses the three-argument
			// Create, so there is no effect, sound or tutorial flag.
			if (PlayerPrefs.HasKey ("stockFoodID" + i.ToString ()) && PlayerPrefs.GetInt ("stockFoodID" + i.ToString ()) != -1) {
				GameObject canvasObj = GameObject.Find ("Canvas");
				string positionName = "foodposition";
				positionName += (i + 1).ToString ();
				GameObject obj = Instantiate (foodPrefab, transform.position, Quaternion.identity);
				obj.transform.SetParent (canvasObj.transform, false);
				Vector3 position = GameObject.Find (positionName).transform.position;
				obj.transform.position = position;
				obj.GetComponent<foodStock> ().Create (PlayerPrefs.GetInt ("stockFoodID" + i.ToString ()), PlayerPrefs.GetInt ("stockFoodNum" + i.ToString ()), PlayerPrefs.GetInt ("stockReserveNum" + i.ToString ()));
				stockObjList [i] = obj;
				stockNum++;
			}
		}

		// The timer is rebuilt the same way Stack creates it, then it loads its own saved queue.
		if (PlayerPrefs.HasKey ("isFoodTimer") && PlayerPrefs.GetInt ("isFoodTimer") == 1) {
			GameObject objFT = Instantiate (foodTimerPrefab);
			objFT.transform.SetParent (GameObject.Find ("food").transform, false);
			foodTimer script = objFT.GetComponent<foodTimer> ();
			objFT.name = "foodTimer";
			script.Clear ();
			objFT.GetComponent<foodTimer> ().Load ();
		}
	}
}
