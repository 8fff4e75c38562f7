/*
 * Button handlers for a food and tutorial panel. `OnTap02` consumes the linked `foodStock`, closes
 * the panel and advances the tutorial, while `OnTAP03` only closes it. `my_Button` checks through
 * `canCook` that the food at `index` can be stocked and paid for. If so, it stacks the food, takes
 * its cost, clears its new flag, advances the tutorial and destroys Canvas/Image(Clone).
 */
using UnityEngine;
using System.Collections;

public class MyTest01 : MonoBehaviour
{
    // Use this for initialization

    public GameObject obj;
    public int index;
    private int cookCost;
    private int cookPoint;
    private bool hasCookPoint;
    private bool hasMoney;

    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {

    }

    public void OnTap02()
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);

        if (this.obj != null)
        {
            // `obj` may be null, and then only the close and tutorial steps run.
            this.obj.GetComponent<foodStock>().Consume();
        }

        // Unity destroys at the end of the frame, so the calls below still run in this handler.
        Destroy(this.gameObject);
        scriptManager.effectManagerScript.DeleteTutorialEffect();

        GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
    }
    public void OnTAP03()
    {
        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Reads the cost and life for `index` first, then checks in a fixed order: stock space, then
    /// cook points, then money. Only the first failing check plays the cancel sound and shows its
    /// message.
    /// </summary>
    private bool canCook()
    {
        cookCost = scriptManager.foodManagerScript.GetCost(index);
        cookPoint = scriptManager.foodManagerScript.GetLife(index);

        // Equal points are enough; the check fails only when the needed life exceeds `lifeNow`.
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

        // The stock check comes first, so a full stock is reported even when money or points are
        // also short.
        if (!scriptManager.foodStockManagerScript.canStock(index))
        {
            scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
            scriptManager.infomationManagerScript.CreateNoSpaceInfo();

            return false;
        }

        if (!hasCookPoint)
        {
            scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
            scriptManager.infomationManagerScript.CreateNoLifeInfo();

            return false;
        }

        if (!hasMoney)
        {
            scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_CANCEL);
            scriptManager.infomationManagerScript.CreateNoMoneyInfo();

            return false;
        }

        return true;
    }

    public void my_Button()
    {
        // On failure, `canCook` has already played the cancel sound and shown the message.
        if (!canCook())
        {
            return;
        }

        scriptManager.soundManagerScript.PlaySE(SoundManager.SE.BUTTON_OK);
        scriptManager.foodStockManagerScript.Stack(this.index, false);

        // The cost is read again with the same `index` that `canCook` checked.
        scriptManager.gameManagerScript.SubMoney(scriptManager.foodManagerScript.GetCost(this.index));
        scriptManager.foodManagerScript.deleteNew(this.index);
        /********************买了食物之后教程进行****************/
        GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
        //存到确定购买之后就关闭广告窗口
        Destroy(GameObject.Find("Canvas/Image(Clone)"));
    }

}
