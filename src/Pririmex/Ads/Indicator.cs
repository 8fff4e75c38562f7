/*
 * Shows the native large activity spinner on Start. `Hide` stops it at most once, guarded by
 * `_isShow`, and OnDestroy calls `Hide`, so the spinner never outlives the object.
 */
using UnityEngine;

namespace Pririmex.Ads
{
    public class Indicator : MonoBehaviour
    {
        private bool _isShow;

        void Start()
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
            Handheld.StartActivityIndicator();
            _isShow = true;
        }

        public void Hide()
        {
            if (_isShow)
            {
                Handheld.StopActivityIndicator();
                _isShow = false;
            }
        }

        void OnDestroy()
        {
            Hide();
        }
    }
}
