/*
 * Shows the details of one buildable item. SetBuildID stores the id, uses spriteList[id] as the
 * image, and fills the name, cost, effect and detail texts from the build manager.
 */
using UnityEngine;

public class buildWindow : MonoBehaviour {

    public UnityEngine.UI.Image image;
    public Sprite[] spriteList;
    public UnityEngine.UI.Text nameText;
    public UnityEngine.UI.Text costText;
    public UnityEngine.UI.Text effectText;
	public UnityEngine.UI.Text detailText;

    /// <summary>
    /// Stays -1 until SetBuildID runs; buildWindowButton reads it back through GetBuildID.
    /// </summary>
    private int buildID = -1;

    // Use this for initialization
    void Start()
    {
	    
	}
	
	// Update is called once per frame
    void Update()
    {
	
	}

    void SetBuildID(int id)
    {
        buildID = id;

		image.sprite = spriteList [id];

        nameText.text = scriptManager.buildManagerScript.GetName(id);
        costText.text = scriptManager.buildManagerScript.GetCost(id).ToString();
        effectText.text = scriptManager.buildManagerScript.GetEffectStr(id);
		detailText.text = scriptManager.buildManagerScript.GetDetailStr(id);
    }

    public int GetBuildID()
    {
        return buildID;
    }
}
