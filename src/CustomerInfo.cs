using UnityEngine;
using UnityEngine.UI;

//  メニューウィンドウ
public class CustomerInfo : MonoBehaviour {
    public Image image;
    public Text text;

	// Use this for initialization
	void Start () {
    }

	// Update is called once per frame
	void Update () {
    }

    void SetInfo(int id)
    {
        image.sprite = scriptManager.customerManagerScript.GetFaceSprite(id);
        text.text = scriptManager.customerManagerScript.GetName(id);
    }

    void SetAlpha(float alpha)
    {
        //  imageのα値を設定
        Color color = image.color;
        color.a = alpha;
        image.color = color;

        //  textのα値を設定
        color = text.color;
        color.a = alpha;
        text.color = color;
    }
}
