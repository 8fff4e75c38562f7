/*
 * Finds the UI object named moneyText and logs its current text; nothing is changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Addmoney : MonoBehaviour
{
    public void Add_Money()
    {
        Text moneyText = GameObject.Find("moneyText").GetComponent<Text>();//找到钱数的控件
        Debug.Log("0000000000000000000000000-----------" + moneyText.text);

    }
}
