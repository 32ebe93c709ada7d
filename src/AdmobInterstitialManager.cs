/*
 * Preloads an AdMob interstitial and shows it on every second Display call, then lets the caller
 * go on. Start makes the first request. A load failure starts a retry countdown of RetryPeriod
 * seconds, which Update runs. Closing the ad destroys it and requests a fresh one. The caller's
 * callback runs when the ad opens, or at once when no ad is shown.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobInterstitialManager : SingletonMonoBehaviour<AdmobInterstitialManager>
{
    private const float RetryPeriod = 5f;

    [SerializeField]
    private string iosInterstitialUnitId;
    [SerializeField]
    private string androidInterstitialUnitId;

    private InterstitialAd interstitialView;
    private bool isShown;
    private float elapsedTime;

    /// <summary>
    /// コールバック用
    /// </summary>
    public delegate void OnComplete();
    private OnComplete onComplete;

    /// <summary>
    /// iOSのインタースティシャルID
    /// </summary>
    public string IosInterstitialUnitId
    {
        get { return iosInterstitialUnitId; }
    }

    /// <summary>
    /// Androidのインタースティシャルid
    /// </summary>
    public string AndroidInterstitialUnitId
    {
        get { return androidInterstitialUnitId; }
    }

    /// <summary>
    /// スタート
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        interstitialView = null;

        isShown = true;
        elapsedTime = 0;
    }

    // Use this for initialization
    private void Start()
    {
        requestInterstitial();
    }

    // Update is called once per frame
    private void Update()
    {
        if (!isShown)
        {
            elapsedTime += Time.deltaTime;
            if (elapsedTime >= RetryPeriod)
            {
                // The flag is reset before the request, so a failure reported for this request
                // sets it false again and starts a new countdown.
                isShown = true;
                elapsedTime = 0;

                requestInterstitial();
            }
        }
    }

    private void OnDestroy()
    {
        interstitialView.Destroy();
    }

    /// <summary>
    /// インタースティシャルをリクエスト
    /// </summary>
    private void requestInterstitial()
    {
        // Handlers are attached only when a new ad object is made, so a retry reuses the ad
        // without attaching them twice.
        if (interstitialView == null)
        {
            string id = androidInterstitialUnitId;

            Debug.Log(id);

            // インタースティシャルセット
            interstitialView = new InterstitialAd(id);

            // 広告が開いた時のイベント
            interstitialView.OnAdOpening += new EventHandler<EventArgs>(this.HandleOnAdOpened);

            // 広告が閉じた時のイベント
            interstitialView.OnAdClosed += new EventHandler<EventArgs>(this.HandleOnAdClosed);

            // 広告のロードに失敗した時のイベント
            interstitialView.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(this.HandleOnAdFailedToLoad);
        }

        // リクエストを作成する
        AdRequest request = new AdRequest.Builder().Build();

        // インタースティシャルロード
        interstitialView.LoadAd(request);
    }

    /// <summary>
    /// インタースティシャル 広告クローズ
    /// </summary>
    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        // The closed ad is destroyed and dropped, so the null check in requestInterstitial builds
        // a new one with fresh handlers.
        interstitialView.Destroy();
        interstitialView = null;

        requestInterstitial();
    }

    /// <summary>
    /// インタースティシャル 広告オープン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        // Runs the callback stored by the latest Display, so the caller goes on as the ad appears
        // rather than after it closes.
        if (onComplete != null)
            onComplete();
    }

    /// <summary>
    /// インタースティシャル 広告リクエスト失敗
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        isShown = false;
    }

    /// <summary>
    /// 広告表示
    /// </summary>
    /// <param name="callback"></param>
    public void Display(OnComplete callback)
    {
        onComplete = callback;

        var displayedAd = false;

        // The counter alternates between 0 and 1, and PlayerPrefs keeps it between sessions. With
        // 0 stored, this call may show an ad and stores 1. The next call stores 0 and shows
        // nothing. The count flips even when no ad was loaded, so that turn is used up.
        var count = PlayerPrefs.GetInt("Admob.CutinCount", 0);
        if (count == 0)
        {
            if (interstitialView != null && interstitialView.IsLoaded())
            {
                displayedAd = true;
                interstitialView.Show();
            }

            count = 1;
        }
        else
        {
            count = 0;
        }

        PlayerPrefs.SetInt("Admob.CutinCount", count);

        // With no ad shown, no opening event will come, so the callback runs here instead.
        if (!displayedAd && onComplete != null)
            onComplete();
    }
}
