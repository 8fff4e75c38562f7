using UnityEngine;

public class tableFood : MonoBehaviour {
	public	int	foodID = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetTexture( int id ){
		foodID = id;
		GetComponent< Renderer >().material.mainTexture = scriptManager.foodManagerScript.GetTexture( id );
	}
}
