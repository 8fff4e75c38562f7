/*
 * Toggles an Image between two sprites: index 0 is on and index 1 is off, with the current one
 * tracked in nowSide.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchImage : MonoBehaviour {
	public const int imageMax = 2;
	public Sprite[] onoffImage = new Sprite[imageMax];

	/// <summary>
	/// Starts at 0 without setting a sprite, so the first OnClick always shows the off image.
	/// </summary>
	private int nowSide;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void	SetOnImage()
	{
		this.GetComponent< Image >().sprite = onoffImage[0];

		nowSide = 0;
	}

	public void	SetOffImage()
	{		
		this.GetComponent< Image >().sprite = onoffImage[1];

		nowSide = 1;
	}

	public void OnClick()
	{
		switch (nowSide)
		{
			case 0:
				
				SetOffImage();
				break;
			case 1:
				
				SetOnImage();
				break;
		}
	}
}
