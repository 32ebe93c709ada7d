/*
 * Keeps one AdMob banner at the bottom of the screen. Start requests it. A failed load starts a
 * five-second countdown in Update, which then requests again. Pausing the app hides the banner and
 * resuming shows it. isShown and elapsedTime hold the retry state: the failure handler writes them
 * and Update reads them each frame.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobBannerManager : MonoBehaviour
{
    [SerializeField]
    private string iosBannerUnitId;
    [SerializeField]
    private string androidBannerUnitId;

    private BannerView bannerView;
    /// <summary>
    /// False only between a failed load and the next retry, and not tied to whether the banner is
    /// visible.
    /// </summary>
    private bool isShown;
    private float elapsedTime;

    /// <summary>
    /// iOSのバナーID
    /// </summary>
    public string IosBannerUnitId
    {
        get { return iosBannerUnitId; }
    }

    /// <summary>
    /// Androidのバナー
    /// </summary>
    public string AndroidBannerUnitId
    {
        get { return androidBannerUnitId; }
    }

    // Use this for initialization
    private void Start()
    {
        isShown = true;
        elapsedTime = 0;

        requestBanner();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (bannerView != null)
        {
            if (pauseStatus)
                bannerView.Hide();
            else
                bannerView.Show();
        }
        else
        {
            // No banner has been created yet, so resuming makes a first request instead of calling
            // Show.
            requestBanner();
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (!isShown)
        {
            elapsedTime += Time.deltaTime;
            // Example: at 60 frames per second deltaTime is about 0.0167, so the retry comes after
            // about 300 frames.
            if (elapsedTime >= 5f)
            {
                requestBanner();

                isShown = true;
                elapsedTime = 0;
            }
        }
    }

    private void OnDestroy()
    {
        bannerView.Destroy();
    }

    /// <summary>
    /// バナーをリクエスト
    /// </summary>
    private void requestBanner()
    {
        // The view and its failure handler are created once, and later calls such as retries reuse
        // it and only load a new ad.
        if (bannerView == null)
        {
            string bannerId = androidBannerUnitId;

            Debug.Log(bannerId);

            // バナーセット
            bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);

            // AdMobから広告を受信に失敗した
            bannerView.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(this.HandleOnAdFailedToLoad);
        }

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // バナー表示
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// バナー 読み込み失敗
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        isShown = false;
    }
}
