using UnityEngine;

public class finishButton : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void OnClick()
    {
        GameObject em = GameObject.Find("EventManager(Clone)");
        em.GetComponent<EventManager>().Close();
    }
}
