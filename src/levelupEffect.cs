using UnityEngine;

public class levelupEffect : MonoBehaviour {

	public GameObject confetti;

	// Use this for initialization
	void Start () {
	
		Instantiate(confetti);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
