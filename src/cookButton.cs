/*
 * Cook button for one food entry; the food id comes from the parent foodNode. Start reads the
 * food's cost and cook-point need, and Update rechecks money and cook points every frame. OnClick
 * refuses with the cancel sound and a message when stock is full, points are short or money is
 * short, checked in that order. Otherwise it plays the OK sound, notifies the tutorial and opens a
 * cook window under FoodDetail, sending it the food id.
 */
using UnityEngine;

public class cookButton : baseButton {

	public GameObject cookWindow;

	private UnityEngine.UI.Button button;

    private int cookPoint;
    private int cookCost;

    private bool hasMoney;
    private bool hasCookPoint;

	void Start()
	{
		foodNode node = gameObject.GetComponentInParent<foodNode>();
		cookCost = scriptManager.foodManagerScript.GetCost(node.ID);
		if (scriptManager.gameManagerScript.money >= cookCost)
		{
			hasMoney = true;
		}
		else
		{
			hasMoney = false;
		}

		cookPoint = scriptManager.foodManagerScript.GetLife(node.ID);
		// A need equal to lifeNow still counts as enough.
		if (cookPoint > scriptManager.cookPointManagerScript.lifeNow)
		{
			hasCookPoint = false;
		}
		else
		{
			hasCookPoint = true;
		}
    }

    void Update()
    {
        if (cookPoint > scriptManager.cookPointManagerScript.lifeNow)
        {
            hasCookPoint = false;
        }
        else
        {
            hasCookPoint = true;
        }

        if (scriptManager.gameManagerScript.money >= cookCost)
        {
            hasMoney = true;
        }
        else
        {
            hasMoney = false;
        }
    }

    public void OnClick()
    {
		foodNode node = gameObject.GetComponentInParent<foodNode>();

		// Stock space is checked live here, while money and points use the flags from the last
		// Start or Update.
		if (!scriptManager.foodStockManagerScript.canStock(node.ID))
		{
			scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
			scriptManager.infomationManagerScript.CreateNoSpaceInfo();
			return;
		}

        if (!hasCookPoint)
        {
			scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
			scriptManager.infomationManagerScript.CreateNoLifeInfo();
            return;
        }

        if (!hasMoney)
        {
			scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
			scriptManager.infomationManagerScript.CreateNoMoneyInfo();
            return;
        }

        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
        GameObject go = Instantiate(cookWindow);
		// Passing false to SetParent keeps the prefab's local layout rather than its world
		// position.
		go.transform.SetParent(GameObject.Find("FoodDetail").transform, false);
        go.SendMessage("SetFoodID", node.ID);
    }
}
