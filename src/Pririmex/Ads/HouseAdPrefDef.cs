/*
 * PlayerPrefs key names for house ads; `HouseAdManager` uses `HOUSEAD_INIT` as its first-launch
 * flag.
 */
namespace Pririmex.Ads
{
    public class HouseAdPrefDef
    {
        public const string HOUSEAD_INIT = "HOUSEAD_INIT";
        /// <summary>
        /// The trailing underscore marks this as a prefix, not a full key.
        /// </summary>
        public const string HOUSEAD_SHOW_TIME = "HOUSEAD_SHOW_";
        public const string HOUSEAD_SHOW_COUNT = "HOUSEAD_SHOW_COUNT";
    }
}
