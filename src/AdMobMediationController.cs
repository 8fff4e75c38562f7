using UnityEngine;
using UnityEngine.Events;
using System;

/// <summary>
/// Admob用処理
/// </summary>
public class AdMobMediationController : MonoBehaviour
{
    // 各種イベントの発動
    public UnityEvent OnRewardedVideoLoaded;
    public UnityEvent OnRewardedBasedVideoFailedToLoad;
    public UnityEvent OnRewardBasedVideoOpened;
    public UnityEvent OnRewardBasedVideoStarted;
    public UnityEvent OnRewardBasedVideoRewarded;
    public UnityEvent OnRewardBasedVideoClosed;
    public UnityEvent OnRewardBasedVideoLeftApplication;

    // アクションフラグ
    private bool rewardBasedEventHandlersSet;
    // 広告の閉鎖でアイテムのプレゼント有無
    public bool hasReward;
    public bool isRewardReady;

    // AdMobの情報
    [SerializeField]
    private string adUnitId_Android = "YOUR_ADMOB_ANDROID_AD_UNIT_ID";
    [SerializeField]
    private string adUnitId_iOS = "YOUR_ADMOB_IOS_AD_UNIT_ID";
    public string appLovinKey = "YOUR_APPLOVIN_SDK_KEY";

    void Start()
    {
        RequestRewardBasedVideo();
    }

    //広告タイプのビデオオブジェクトを作成する
    private void RequestRewardBasedVideo()
    {
        string adUnitId = adUnitId_Android;
    }

    //------------------------------------------------------------
    // ビデオがロードされたら発動
    // @param object sender
    // @param EventArgs args
    // @return なし
    //------------------------------------------------------------
    private void HandleRewardBasedVideoLoaded(object sender, EventArgs e)
    {
        OnRewardedVideoLoaded.Invoke();
        Debug.Log("OnRewardedVideoLoaded()", this);
    }

    //------------------------------------------------------------
    // ビデオが表示されたら発動
    // @param object sender
    // @param EventArgs args
    // @return なし
    //------------------------------------------------------------
    private void HandleRewardBasedVideoOpened(object sender, EventArgs e)
    {
        OnRewardBasedVideoOpened.Invoke();
        Debug.Log("OnRewardBasedVideoOpened()", this);
    }

    //------------------------------------------------------------
    // ビデオが開始されたら発動
    // @param object sender
    // @param EventArgs args
    // @return なし
    //------------------------------------------------------------
    private void HandleRewardBasedVideoStarted(object sender, EventArgs e)
    {
        OnRewardBasedVideoStarted.Invoke();
        Debug.Log("OnRewardBasedVideoStarted()", this);
    }

    //------------------------------------------------------------
    // ビデオを閉じると発動
    // @param object sender
    // @param EventArgs args
    // @return なし
    //------------------------------------------------------------
    private void HandleRewardBasedVideoClosed(object sender, EventArgs e)
    {
        if (isRewardReady)
        { // Check the flags

            isRewardReady = false; // Turn OFF the ready flag
            hasReward = true; // Turn ON the reward flag
        }

        Debug.Log("OnRewardBasedVideoClosed()", this);

        RequestRewardBasedVideo();
    }

    //------------------------------------------------------------
    // 広告制作会社のリンク先よりビデオを閉じて帰ってきたら発動
    // @param object sender
    // @param EventArgs args
    // @return なし
    //------------------------------------------------------------
    private void HandleRewardBasedVideoLeftApplication(object sender, EventArgs e)
    {
        OnRewardBasedVideoLeftApplication.Invoke();
        Debug.Log("OnRewardBasedVideoLeftApplication()", this);
    }

    //ビデ表示
    public void ShowRewardedVideo()
    {
        hasReward = false;
        isRewardReady = false;
        OnRewardBasedVideoClosed.Invoke();
    }
}
