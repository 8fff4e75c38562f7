using UnityEngine;

public class buildInfomation : MonoBehaviour {

	public UnityEngine.UI.Text infoText;

	private float deleteTime = 5.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (deleteTime > 0.0f)
		{
			deleteTime -= Time.deltaTime;
			if (deleteTime < 0.0f)
			{
				Destroy(gameObject);
			}
		}
	}

	public void SetText(string text)
	{
		infoText.text = text;
	}
}
