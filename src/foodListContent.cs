/*
 * Builds and filters the food list. Reset walks ranks 0 to 4 and, for each rank, every food id. It
 * creates one list item per id the first time one is needed, and shows the item only if the food
 * can or almost can be cooked and fits the current type filter. Items are created in rank order,
 * so the list groups foods by rank. OnEnable and SetFoodFilter both rerun Reset.
 */
using UnityEngine;

public class foodListContent : MonoBehaviour {

    [SerializeField] private RectTransform prefab;
    private bool isInit = false;

    /// <summary>
    /// One slot per food id, filled by Reset on first need and reused afterwards.
    /// </summary>
    private RectTransform[] objList = new RectTransform[foodManager.FOODMAX];
    private foodManager.FOODTYPE type = foodManager.FOODTYPE.ALL;

	// Use this for initialization
    void Awake()
    {

    }

    void Start()
    {

    }

    void OnEnable()
    {
        Reset();
    }

    public void Reset()
    {
        if (!isInit)
        {
            Init();
            isInit = true;
        }

        // A food whose rank is outside 0 to 4 never gets an item.
        for (int i = 0; i < 5; ++i)
        {
            for (int n = 0; n < foodManager.FOODMAX; ++n)
            {
                if (scriptManager.foodManagerScript.GetRank(n) != i) continue;

                if (objList[n] == null)
                {
                    RectTransform go = Instantiate(prefab);
                    go.SetParent(transform, false);
                    go.SendMessage("Init", n);
                    objList[n] = go;
                }

                if (scriptManager.foodManagerScript.canCookOrAlmostCanCook(n) && scriptManager.foodManagerScript.canFitFood(n, type))
                {
                    objList[n].gameObject.SetActive(true);
                    // Init is sent again each time the item is shown, not only when it is created.
                    objList[n].SendMessage("Init", n);
                }
                else
                {
                    objList[n].gameObject.SetActive(false);
                }
            }
        }
    }

    public void SetFoodFilter(foodManager.FOODTYPE filterType)
    {
        type = filterType;
        Reset();
    }

    private void Init()
    {
        for (int n = 0; n < foodManager.FOODMAX; ++n)
        {
            objList[n] = null;
        }
    }
}
