/*
 * Persists across scene loads and maps its enums to inspector-set fonts, sizes and colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class fontManager : MonoBehaviour
{
    public Font normal;
    public Font bold;
    public Font shop;

    /// <summary>
    /// フォントが持つフォントタイプ別の色情報
    /// </summary>
    public enum FONTCOLOR
    {
        BLACK,
        WHITE,
        RED,
        BLUE,
        YELLOW,
        ORANGE,
        OUTLINEBROWN,
        NOCHANGE
    }

    public enum FONTSIZE {
        VERYSMALL,
        SMALL,
        MEDIUM,
        LARGE,
        VERYLARGE,
        SUPERLARGE,
    }

    public enum FONTTYPE
    {
        NORMAL,
        BOLD,
        SHOP
    }

    /// <summary>
    /// Indexed by FONTSIZE order; its six entries match the six values.
    /// </summary>
    public int[] fontSize = new int[6];

    /// <summary>
    /// Indexed by FONTCOLOR order, so the array needs an entry for each color that is requested.
    /// </summary>
    public Color[] fontColor = new Color[4];

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public int GetFontSize(FONTSIZE size) {
        return fontSize[(int)size];
    }

    public Font GetFont(FONTTYPE type)
    {
        // Any type other than NORMAL or BOLD returns shop.
        if (type == FONTTYPE.NORMAL)
            return normal;
        else if (type == FONTTYPE.BOLD)
            return bold;
        else
            return shop;
    }

    public Color GetColor(FONTCOLOR color) {
        return fontColor[(int)color];
    }
}
