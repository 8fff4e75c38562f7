/*
 * Loads localized UI strings from a Resources asset into one dictionary per language and answers
 * lookups by ID for the language selected in currentLanguage. The object calls DontDestroyOnLoad,
 * so the loaded tables survive scene changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class localizeManager : MonoBehaviour {

    public LANGUAGE currentLanguage;

	/// <summary>
	/// MAX is only a count that sizes the dictionary array; currentLanguage must be JPN or CN,
	/// because MAX indexes past the end of the array.
	/// </summary>
	public enum LANGUAGE
    {
        JPN,
        CN,
        MAX,
    }

    public Dictionary<string, string>[] dic = new Dictionary<string, string>[(int)LANGUAGE.MAX];

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void AnalysisExcelTest()
    {
        Entity_LocalizeUI entityObject = Resources.Load("Data/localizeText") as Entity_LocalizeUI;
    }
	
	void Start () {

        Entity_LocalizeUI entityObject = Resources.Load("Data/localizeText") as Entity_LocalizeUI;

        for (int langIndex = 0; langIndex < (int)LANGUAGE.MAX; langIndex++)
        {
            dic[langIndex] = new Dictionary<string, string>();
        }

        // Every sheet feeds the same two dictionaries, so an ID that repeats anywhere in the asset
        // makes Dictionary.Add throw and stops the load.
        for (int sheetIndex = 0; sheetIndex < entityObject.sheets.Count; sheetIndex++)
        {
            if (Debug.isDebugBuild) { Debug.Log("----------" + entityObject.sheets[sheetIndex].name + "----------"); }

            List<Entity_LocalizeUI.Param> paramList = entityObject.sheets[sheetIndex].list;

            for (int listIndex = 0; listIndex < paramList.Count; listIndex++)
            {
                Entity_LocalizeUI.Param param = paramList[listIndex];
                if (Debug.isDebugBuild) { Debug.Log("ID : " + param.ID + " JPN : " + param.JPN + " CN : " + param.CN); }

                dic[(int)LANGUAGE.JPN].Add(param.ID, param.JPN);
                dic[(int)LANGUAGE.CN].Add(param.ID, param.CN);
            }

            if(Debug.isDebugBuild){ Debug.Log("---------- END ----------"); }
        }
	}

    /// <summary>
    /// The dictionaries exist only after Start has run. For a missing key, debug builds log it
    /// first; in every build the indexer then throws KeyNotFoundException.
    /// </summary>
    public string GetString(string key)
    {
        if(Debug.isDebugBuild)
        {
            if (!dic[(int)currentLanguage].ContainsKey(key))
            {
                Debug.Log("ローカライズデータにキーがありません！ : " + key);
            }
        }

        return dic[(int)currentLanguage][key];
    }

    /// <summary>
    /// Fixed per-character width in UI units; messageFace multiplies it by line length to size its
    /// window.
    /// </summary>
    public float GetFontWidth()
    {
        return 23f;
    }
}
