/*
 * At start it fills this list with listNum row prefabs and sends each row, in array order, its
 * upgrade ID from buildID through the Init message.
 */
using UnityEngine;
using UnityEngine.UI;

public class buildContent : MonoBehaviour {

	[SerializeField] private RectTransform prefab;

	public const int listNum = 10;

	public int[] buildID = new int[listNum];

	// Use this for initialization
	void Start () {
		for (int i = 0; i < listNum; i++) {
			RectTransform item = Instantiate (prefab);

			item.SetParent (transform, false);

			item.SendMessage("Init", buildID[i]);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
