/*
 * On Start, sets this object's Text font from fontManager by type, and sets its colour only when
 * color is not NOCHANGE. Without a Text component it logs the object's name and changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class setFont : MonoBehaviour {
	
	public fontManager.FONTSIZE size;
	public fontManager.FONTTYPE type;
	public fontManager.FONTCOLOR color;

	// Use this for initialization
	void Start () {
	
		Text txt = this.GetComponent<Text>();

		if(txt == null)
		{
			Debug.Log("テキストコンポーネントが貼り付けられていません。 : " + gameObject.name);
			return;
		}

		txt.font = scriptManager.fontManagerScript.GetFont(type);

		if(color != fontManager.FONTCOLOR.NOCHANGE)
		{
			txt.color = scriptManager.fontManagerScript.GetColor(color);
		}
	}
}
