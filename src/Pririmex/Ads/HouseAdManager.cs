/*
 * Runs a house ad dialog that lives in the scene named HouseAd. Awake hides the dialog and the
 * local banner and marks the status as Loading. Start unloads the scene on the first launch, or
 * when there is no network or `IsShowHouseAd` is false; otherwise it shows the dialog.
 * `HandleAdLoaded` only sets the status, and Update acts on Loaded by showing the dialog and
 * hiding the spinner. Update acts on Failed by showing the local banner instead. Both cases then
 * move to a status that Update ignores, so each outcome is handled once.
 */
using Pririmex.Ads;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Pririmex.Ads
{
    public class HouseAdManager : MonoBehaviour
    {
#pragma warning disable
        // ハウスアドID
        [SerializeField]
        private string _houseadIdIOS;
        [SerializeField]
        private string _houseadIdAndroid;
        // ダイアログ
        [SerializeField]
        private GameObject _dialog;
        // ローカルバナー
        [SerializeField]
        private GameObject _localBanner;
        [SerializeField]
        private GameObject _indicator;

        // ハウスアド状態
        private AdMobStatus _admobStatus;
#pragma warning restore


        //------------------------------------------------------------
        // 初期化
        // @param なし
        // @return なし
        //------------------------------------------------------------
        void Awake()
        {
            // Both views start hidden, so nothing is visible until Start or Update decides.
            _localBanner.SetActive(false);
            _dialog.SetActive(false);
            _admobStatus = AdMobStatus.Loading;
        }

        //------------------------------------------------------------
        // 開始
        // @param なし
        // @return なし
        //------------------------------------------------------------
        void Start()
        {
            // `HOUSEAD_INIT` defaults to 0, so the first run only records the flag and closes, and
            // the ad can appear from the second launch on.
            int init = PlayerPrefs.GetInt(HouseAdPrefDef.HOUSEAD_INIT, 0);
            if (init == 0)
            {
                PlayerPrefs.SetInt(HouseAdPrefDef.HOUSEAD_INIT, 1);
                UnityEngine.PlayerPrefs.Save();
                // `Save` writes the flag to disk right away, so it survives even if the app ends
                // before a normal save.
                CloseDialog();
                return;
            }
            // ネットワークが繋がっているか
            // 表示条件が繋がっているか
            if ((IsNetwork() == false) || (IsShowHouseAd() == false))
            {
                // ハウスアド画面を閉じる
                CloseDialog();
            }
            else
            {
                // ダイアログを表示
                _dialog.SetActive(true);

                // ハウスアドのIDを選択
                string aId = _houseadIdAndroid;
            }
        }

        //------------------------------------------------------------
        // 更新
        // @param なし
        // @return なし
        //------------------------------------------------------------
        void Update()
        {
            // The callback only changes `_admobStatus`, and the UI work waits for the next Update.
            switch (_admobStatus)
            {
                case AdMobStatus.Loaded:
                    // Admob広告ロード成功
                    // ダイアログを表示
                    _dialog.SetActive(true);
                    _indicator.GetComponent<Indicator>().Hide();
                    // Moving to Show stops the Loaded case from repeating every frame.
                    _admobStatus = AdMobStatus.Show;
                    break;
                case AdMobStatus.Failed:
                    // Admob広告ロード失敗
                    // ローカルバナーを表示
                    _localBanner.SetActive(true);
                    _indicator.GetComponent<Indicator>().Hide();
                    // Non is likewise a resting state that the default case ignores.
                    _admobStatus = AdMobStatus.Non;
                    break;
                default:
                    break;
            }
        }

        void OnDisable()
        {
        }

        #region ボタン

        //------------------------------------------------------------
        // ダイアログを閉じる
        // @param なし
        // @return なし
        //------------------------------------------------------------
        private void CloseDialog()
        {
            // Closing unloads the whole HouseAd scene, this object included.
            SceneManager.UnloadScene("HouseAd");
        }
        //------------------------------------------------------------
        // ネットワーク接続しているか
        // @param なし
        // @return true ： 接続
        //         false ： 切断
        //------------------------------------------------------------
        private bool IsNetwork()
        {
            // Any reachability other than NotReachable, whether carrier data or local network,
            // counts as connected.
            return (Application.internetReachability == NetworkReachability.NotReachable) ? false : true;
        }
        //------------------------------------------------------------
        // ハウスアドの表示制御
        // @param なし
        // @return true : 表示する
        //         false : 表示しない
        //------------------------------------------------------------
        private bool IsShowHouseAd()
        {
            // While this returns false, Start takes the close branch on every launch after the
            // first.
            return false;
        }
        //------------------------------------------------------------
        // 「閉じる」ボタンクリック
        // @param なし
        // @return なし
        //------------------------------------------------------------
        public void OnClickClosed()
        {
            // ダイアログを閉じる
            CloseDialog();
        }
        //------------------------------------------------------------
        // バナーボタンでDLページ展開
        // @param なし
        // @return なし
        //------------------------------------------------------------
        public void OnClickBanner()
        {
            Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
        }

        //------------------------------------------------------------
        // ハウスアドが取得できた場合に実行されるコールバック
        // @param object sender	
        // @param EventArgs args	
        // @return なし
        //------------------------------------------------------------
        public void HandleAdLoaded(object sender, EventArgs args)
        {
            // This matches the `EventHandler` signature, so it can be attached to an ad event.
            _admobStatus = AdMobStatus.Loaded;
        }

        /// <summary>
        /// Loading, then Loaded or Failed, then Show or Non, as driven by Update.
        /// </summary>
        private enum AdMobStatus
        {
            Loading,
            Loaded,
            Failed,
            Show,
            Non
        }

        #endregion


    }
}
