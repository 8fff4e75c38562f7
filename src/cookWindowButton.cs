/*
 * Runs the cook button that sits under a cookWindow parent and reads the chosen food ID from it.
 * Every frame, updateButton disables the button when the food can't be stocked, money is short or
 * there are too few cook points. OnClick rechecks through canCook, which also plays a cancel sound
 * and shows one info message on failure. On success it stacks the food, charges the cost, clears
 * the food's new mark and notifies the tutorial. Both outcomes close the food and cook windows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cookWindowButton : MonoBehaviour
{
    /// <summary>
    /// These are set as a side effect of canCook; updateButton uses its own local hasMoney.
    /// </summary>
    private bool hasMoney = false;
    private bool hasCookPoint = false;
    private int cookCost;
    private int cookPoint;

    // Use this for initialization
    void Start ()
    {
        updateButton();
    }

    // Update is called once per frame
    void Update()
    {
        updateButton();
    }

    //お金があるか
    private bool canCook()
    {
		cookWindow cookWindowScript =  gameObject.transform.parent.GetComponent<cookWindow>();
		cookCost = scriptManager.foodManagerScript.GetCost( cookWindowScript.GetFoodID() );
		cookPoint = scriptManager.foodManagerScript.GetLife( cookWindowScript.GetFoodID() );

		//遷移後の料理ポイントが0未満になるならfalse
		if( cookPoint > scriptManager.cookPointManagerScript.lifeNow )
        {
			hasCookPoint = false;
		}
        else
        {
			hasCookPoint = true;
		}

		//所持金が足りていればtrue
		if( scriptManager.gameManagerScript.money >= cookCost )
        {
			hasMoney = true;
		}
        else
        {
			hasMoney = false;
		}
        
        // Checks run in order: stock space, then points, then money. Only the first failure shows
        // a message, so with no space and no money, only the no-space info appears.
        if(!scriptManager.foodStockManagerScript.canStock( cookWindowScript.GetFoodID() ))
        {
            scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_CANCEL );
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

	public void OnClick()
    {
		// The windows close on failure as well, so the player has to reopen them to try again.
		if( !canCook() )
        {
            if (GameObject.Find("foodWindow") != null)
            {
                GameObject.Find("foodWindow").SetActive(false);
            }
            // Destroys the cook window by the name its instantiated clone carries.
            Destroy( GameObject.Find( "cookWindow(Clone)" ) );
			return;
		}

	//料理生成
		cookWindow cookWindowScript =  gameObject.transform.parent.GetComponent<cookWindow>();
        scriptManager.soundManagerScript.PlaySE( SoundManager.SE.BUTTON_OK );
		// Stacks the food, charges the cost (looked up again by ID), then clears the food's new
		// mark.
		scriptManager.foodStockManagerScript.Stack( cookWindowScript.GetFoodID(), false );
        scriptManager.gameManagerScript.SubMoney(scriptManager.foodManagerScript.GetCost(cookWindowScript.GetFoodID()));
        scriptManager.foodManagerScript.deleteNew(cookWindowScript.GetFoodID());

        // Needs an active object named tutorialManager; Find's result is used without a null
        // check.
        GameObject.Find("tutorialManager").GetComponent<tutorialManager>().TapButton();
        if (GameObject.Find("foodWindow") != null)
        {
            GameObject.Find("foodWindow").SetActive(false);
        }
        Destroy(GameObject.Find("cookWindow(Clone)"));
    }

    private void updateButton()
    {
        cookWindow cookWindowScript = gameObject.transform.parent.GetComponent<cookWindow>();

        //新しくボタンが押せるかを更新する
        gameObject.GetComponent<Button>().interactable = true;

        if (!scriptManager.foodStockManagerScript.canStock(cookWindowScript.GetFoodID()))
        {
            gameObject.GetComponent<Button>().interactable = false;
        }

        bool hasMoney = false;

        //所持金が足りていればtrue
        if (scriptManager.gameManagerScript.money >= scriptManager.foodManagerScript.GetCost(cookWindowScript.GetFoodID()))
        {
            hasMoney = true;
        }

        // Uses the same comparisons as canCook: needing more points than lifeNow disables the
        // button.
        if( !hasMoney || scriptManager.foodManagerScript.GetLife( cookWindowScript.GetFoodID() ) > scriptManager.cookPointManagerScript.lifeNow )
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }

}
