/*
 * Holds the remote config setup for house ads. `SetDefaultValues` fills a table of default values
 * keyed by the `RemoteConfigDef` names and then logs that configuration is ready. Awake is empty,
 * so nothing here runs on its own.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Pririmex.Ads
{
    public class RemoteConfigManager : MonoBehaviour
    {

        //------------------------------------------------------------
        // 初期化
        // @param なし
        // @return なし
        //------------------------------------------------------------
        void Awake()
        {
        }

        //------------------------------------------------------------
        // リモートコンフィグの初期設定
        // @param なし
        // @return なし
        //------------------------------------------------------------
        void SetDefaultValues()
        {
            // Values are boxed ints; `Dictionary.Add` throws on a duplicate key, so each key may
            // be added only once.
            Dictionary<string, object> defaults = new Dictionary<string, object>();
            defaults.Add(RemoteConfigDef.AD_HOUSE_SHOW_RATE, 50);
            // すぐ表示：-1
            // なし：0
            // あり：50 pt
            defaults.Add(RemoteConfigDef.AD_HOUSE_SHOW_TIME_MINUTE, 100);
            // すぐ表示：-1
            // なし：0
            // あり：指定分数
            defaults.Add(RemoteConfigDef.AD_HOUSE_SHOW_TIME_COUNT, 200);
            // すぐ表示：-1
            // なし：0
            // あり：指定回数
            Debug.Log("RemoteConfig configured and ready!");
        }

    }
}
