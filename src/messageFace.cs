/*
 * Sizes and places a message bubble to fit a multi-line string, and sets its text and its
 * transparency.
 */
using UnityEngine;
using UnityEngine.UI;

public class messageFace : MonoBehaviour {

	public Text text;

	/// <summary>
	/// Longest line length seen so far, starting at -1; it is never reset, so it only grows across
	/// SetWindow calls on this instance.
	/// </summary>
	int maxLength = -1;
	int lineCount = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetText(string msg)
	{
		text.text = msg;

	}

	void SetWindow(string msg)
	{
		string[] cutLines = msg.Split('\n');

		foreach(var line in cutLines)
		{
			int lineLength = line.Length;

			if(lineLength > maxLength)
			{
				maxLength = lineLength;
			}
		}
		lineCount = cutLines.Length;

		float fontWidth = scriptManager.localizeManagerScript.GetFontWidth();

		RectTransform rectTransform = this.GetComponent<RectTransform>();
		// The width is one character wider than the longest line, and the height is one 36-unit
		// line taller than the line count. Example: "abc\nde" with width 23 gives a maxLength of
		// 3, so the size is 23*3+23 = 92 by 36*2+36 = 108.
		rectTransform.sizeDelta = new Vector2(fontWidth * maxLength + fontWidth, 36 * cutLines.Length + 36);

		// A positive x scale puts the bubble left of centre; a mirrored bubble goes to the right.
		// Continuing the example: max(640-92, 0)/2 = 274, so x is -274+60 = -214, or 274-60 = 214
		// when mirrored.
		if(rectTransform.localScale.x > 0)
		{
			float positionX = Mathf.Max(640 - rectTransform.sizeDelta.x, 0);
			positionX /= 2;
			positionX *= -1;
			positionX += 60;
			rectTransform.position = new Vector3(positionX, rectTransform.localPosition.y, rectTransform.localPosition.z);
		}
		else
		{
			float positionX = Mathf.Max(640 - rectTransform.sizeDelta.x, 0);
			positionX /= 2;
			positionX -= 60;
			rectTransform.position = new Vector3(positionX, rectTransform.localPosition.y, rectTransform.localPosition.z);
		}

		RectTransform textRect = text.GetComponent<RectTransform>();
		float addPosX = 5f;
		// Mirrored text gets the opposite 5-unit nudge, so it keeps the same visual inset inside
		// the flipped bubble.
		if(textRect.localScale.x < 0)
		{
			addPosX = -5.0f;
		}
		textRect.localPosition = new Vector3(addPosX, -37f, 0);
		textRect.sizeDelta = new Vector2(fontWidth * maxLength, 36 * cutLines.Length + 36);
		transform.GetComponent<LayoutElement>().minHeight = rectTransform.sizeDelta.y;
	}

	void SetAlpha(float alpha)
	{
		Color col = this.GetComponent<Image>().color;
		this.GetComponent<Image>().color = new Color(col.r,col.g,col.b,alpha);
		col = text.color;
		text.color = new Color(col.r,col.g,col.b,alpha);
	}

	public int GetMaxLength()
	{
		return maxLength;
	}

	public int GetLine()
	{
		return lineCount;
	}
}
