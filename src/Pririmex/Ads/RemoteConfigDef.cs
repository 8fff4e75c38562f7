/*
 * Key names for remote config values that control house ad showing: a rate, a minute interval and
 * a count.
 */
using UnityEngine;

namespace Pririmex.Ads
{
    public class RemoteConfigDef
    {
        public const string AD_HOUSE_SHOW_RATE = "AD_HOUSE_SHOW_RATE";
        public const string AD_HOUSE_SHOW_TIME_MINUTE = "AD_HOUSE_SHOW_TIME_MINUTE";
        public const string AD_HOUSE_SHOW_TIME_COUNT = "AD_HOUSE_SHOW_TIME_COUNT";
    }
}
