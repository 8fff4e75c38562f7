/*
 * Fills a cooking detail panel for one food from foodManagerScript and shows the cooking tables
 * and stock slots. Start shows as many table objects as buildManager.tableNum allows and resets
 * each stock slot. SetFoodID stores an ID and fills the sprite, rank icon, texts and XP progress
 * for it. GetFoodID hands that ID to the cook button.
 */
using UnityEngine;
using UnityEngine.UI;

public class cookWindow : MonoBehaviour
{
	private const int foodStockNum = 6;
	/// <summary>
	/// -1 means no food has been chosen yet.
	/// </summary>
	private int foodID = -1;

    public GameObject[] table = new GameObject[2];

	public Text foodName;
	public Text explain;
	public Text foodLvl;
	public Text nextLvlCaption;
	public Text nextLvl;
	public Text cost;
	public Text life;
	public Text count;
	public Image image;
	public Image rank;
	public Sprite[] rankTable = new Sprite[5];
	public GameObject[] foodStockList = new GameObject[foodStockNum];

	// Use this for initialization
	void Start ()
    {
        // Both tables start hidden: a tableNum of 1 shows the first, 2 or more shows both, and 0
        // leaves both hidden.
        table[0].SetActive( false );
        table[1].SetActive( false );
        if ( buildManager.tableNum >= 1 )
        {
            table[0].SetActive(true);
        }
        if (buildManager.tableNum >= 2)
        {
            table[1].SetActive(true);
        }

        SetFoodStockImage();
    }

	// Update is called once per frame
	void Update ()
    {
	
	}

	private void SetFoodID( int id )
    {
		foodID = id;
		image.sprite = scriptManager.foodManagerScript.GetSprite( foodID );
		// GetRank is used as an index into rankTable, so with five sprites it must be 0 to 4.
		rank.sprite = rankTable[scriptManager.foodManagerScript.GetRank( foodID )];
		foodName.text = scriptManager.foodManagerScript.GetFoodName( foodID );
		explain.text = scriptManager.foodManagerScript.GetExplain( foodID );
		foodLvl.text = "Lv" + scriptManager.foodManagerScript.GetLevel( foodID );
        //レベルが上がり切っていたら
		if( scriptManager.foodManagerScript.GetLevel( foodID ) == scriptManager.foodManagerScript.GetMaxLevel() )
        {
			nextLvl.text = "---";
		}
        else
        {
			nextLvl.text = string.Format( "{0:D2}", scriptManager.foodManagerScript.GetXP( foodID ) ) +
							  "/" +
							 string.Format( "{0:D2}", scriptManager.foodManagerScript.GetNextLevel( foodID ) );
		}

		cost.text = scriptManager.foodManagerScript.GetCost( foodID ).ToString();
		life.text = scriptManager.foodManagerScript.GetLife( foodID ).ToString();
		count.text = scriptManager.foodManagerScript.GetNumPerCook( foodID ).ToString();
	}

	public int GetFoodID()
    {
		return foodID;
	}

    public void SetFoodStockImage()
    {
		// Each of the six entries must be assigned and carry a foodStockList component.
		for (int i = 0; i < foodStockNum; i++)
        {
            foodStockList[i].GetComponent<foodStockList>().Reset();
        }
	}
}
