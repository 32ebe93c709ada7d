using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video tries Unity Ads first and falls back to the shared AdMob RewardBasedVideoAd. The
/// callback gets true only for a completed view.
/// </summary>
public class AdmobRewardManager : SingletonMonoBehaviour<AdmobRewardManager>
{
    [SerializeField]
    private string iosRewardUnitId;
    [SerializeField]
    private string androidRewardUnitId;

    private RewardBasedVideoAd rewardAd;
    private string rewardId;

    /// <summary>
    /// コールバック
    /// </summary>
    public delegate void OnComplete(bool rewarded);
    private OnComplete onComplete;

    public string IosRewardUnitId
    {
        get { return iosRewardUnitId; }
    }

    public string AndroidRewardUnitId
    {
        get { return androidRewardUnitId; }
    }

    // Use this for initialization
    private void Start()
    {
        requestReward();
    }

    /// <summary>
    /// リワード広告リクエスト
    /// </summary>
    private void requestReward()
    {
        rewardId = androidRewardUnitId;

        rewardAd = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd.Instance is one shared object, and this method runs again after every
        // close. Each handler is removed before it is added, so it never fires twice.
        rewardAd.OnAdRewarded -= OnAdRewarded;
        rewardAd.OnAdRewarded += OnAdRewarded;

        // 広告が閉じた時のイベント
        rewardAd.OnAdClosed -= OnAdClosed;
        rewardAd.OnAdClosed += OnAdClosed;

        // 広告のロードに失敗した時のイベント
        rewardAd.OnAdFailedToLoad -= OnAdFailedToLoad;
        rewardAd.OnAdFailedToLoad += OnAdFailedToLoad;

        // リワード広告のAdMob側のユニットIDを直接指定してリクエスト
        AdRequest request = new AdRequest.Builder().Build();
        rewardAd.LoadAd(request, rewardId);
    }

    /// <summary>
    /// リワード広告 広告クローズ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void OnAdClosed(object sender, EventArgs args)
    {
        // A video closed before its reward reports false. The callback ends with the video, so a
        // failure of the reload below reports nothing to it.
        if (onComplete != null)
            onComplete(false);
        onComplete = null;

        // Loads the next video as soon as one closes.
        requestReward();
    }

    /// <summary>
    /// リワード広告 広告再生完了
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void OnAdRewarded(object sender, Reward args)
    {
        // Only the reward event reports true for AdMob; the close that follows then reports nothing.
        if (onComplete != null)
            onComplete(true);
        onComplete = null;
    }

    /// <summary>
    /// リワード広告 広告リクエスト失敗
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void OnAdFailedToLoad(object sender, EventArgs args)
    {
        // Reports false to the callback from the most recent Display call, unless its video has
        // closed since.
        if (onComplete != null)
            onComplete(false);
    }

    /// <summary>
    /// リワード広告表示
    /// </summary>
    /// <param name="callback"></param>
    public void Display(OnComplete callback)
    {
        onComplete = callback;

        // "rewardedVideo" is the Unity Ads placement both checked and shown.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // UnityAdsの広告送出準備が出来てたら広告を送出する
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            // UnityAdsの広告送出準備が出来て無かったらAdMobの準備が出来てるかチェック準備出来てたら広告を送出する
            if (rewardAd != null && rewardAd.IsLoaded())
            {
                rewardAd.Show();
            }
            else
            {
                // どちらも広告が準備出来て無かったので失敗
                onComplete(false);
            }
        }
    }

    /// <summary>
    /// ゲーム内でインセンティブ広告再生完了時イベント処理
    /// </summary>
    /// <param name="result">Result.</param>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // インセンティブ広告の再生が正常に終了した場合の処理
                onComplete(true);
                break;

            // A skipped video counts as no reward.
            case ShowResult.Skipped:
                // インセンティブ広告の再生がSKIPで終了した場合の処理
                onComplete(false);
                break;

            // A Unity Ads error falls back to AdMob when it has a video loaded, so this Display
            // can still end with true.
            case ShowResult.Failed:
                // インセンティブ広告の再生がエラーで終了した場合の処理
                if (rewardAd != null && rewardAd.IsLoaded())
                {
                    rewardAd.Show();
                }
                else
                {
                    onComplete(false);
                }
                break;
        }
    }
}
