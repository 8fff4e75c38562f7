/*
 * Shows a floating notice that rises offsetY units over moveTime seconds with a DOTween move. It
 * then fades its text and image together at alphaSpeed per second and destroys itself. The tween's
 * OnComplete sets isFade, which lets fadeOut run from Update.
 */
using UnityEngine;
using DG.Tweening;

public class infomation : MonoBehaviour {

	public UnityEngine.UI.Text text;
    public UnityEngine.UI.Image image;

    public float offsetY = 80.0f;
    public float moveTime = 1.5f;
    public float alphaSpeed = 1.0f;

    public bool isDisplay = false;
    private bool isKill = false;
    private bool isFade = false;

	// Use this for initialization
	void Start () 
	{
        isKill = false;
        isFade = false;
        SetInfomation();
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (!isDisplay) { return; }

        fadeOut();
 	}

    void OnComplete()
    {
        isFade = true;
    }

    void fadeOut()
    {
        if (!isFade) { return; }

        if (isKill) { return; }

        // The image receives the text's whole color, not just its alpha; with alphaSpeed 1, an
        // opaque notice takes about one second to vanish.
        Color col = text.color;
        col.a -= alphaSpeed * Time.deltaTime;
        if (col.a < 0.0f)
        {
            col.a = 0.0f;
            isKill = true;
        }
        text.color = col;
        image.color = col;
        if (isKill)
        {
            Destroy(gameObject);
        }
    }

    private void SetInfomation()
    {
        isDisplay = true;
        RectTransform rect = GetComponent<RectTransform>();
        Vector2 pos = rect.anchoredPosition;
        // The target is the starting anchored y plus offsetY; with the defaults, y 0 rises to 80
        // over 1.5 seconds.
        rect.DOLocalMoveY(pos.y + offsetY, moveTime).OnComplete(OnComplete);
    }

    public void SetText(string msg)
    {
        text.text = msg;
    }
}
