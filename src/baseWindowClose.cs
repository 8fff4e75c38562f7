using UnityEngine;

public class baseWindowClose : MonoBehaviour {


	// Use this for initialization
    void Start()
    {

	}

	// Update is called once per frame
    void Update()
    {

	}

    public void OnClick()
    {
        transform.parent.gameObject.SetActive(false);
    }

    public void OnMouseDown()
    {

    }
}
