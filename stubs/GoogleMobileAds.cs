// Stand-in for the Google Mobile Ads plugin: no ad service is reached. An ad "loads", in the next frame,
// when its unit id is set and the device is reachable; otherwise OnAdFailedToLoad is raised then.
// Showing an ad prints a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }

        // Like the real service, the answer comes in a later frame, not during LoadAd.
        internal static void load(string kind, string adUnitId, Action onLoaded, Action<AdFailedToLoadEventArgs> onFailed)
        {
            string message = string.IsNullOrEmpty(adUnitId) ? "no ad unit id"
                : Application.internetReachability == NetworkReachability.NotReachable ? "network unreachable" : null;
            Player.later(() =>
            {
                if (message == null)
                {
                    onLoaded();
                    return;
                }
                Console.WriteLine($"[ad] {kind} failed to load: {message}");
                onFailed(new AdFailedToLoadEventArgs { Message = message });
            });
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        private readonly string adUnitId;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            AdRequest.load("banner", adUnitId, () => Console.WriteLine("[ad] banner shown at the bottom"), e => OnAdFailedToLoad?.Invoke(this, e));
        }

        public void Hide() => Console.WriteLine("[ad] banner hidden");

        public void Show() => Console.WriteLine("[ad] banner shown");

        public void Destroy() => Console.WriteLine("[ad] banner destroyed");
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) => AdRequest.load("interstitial", adUnitId, () => loaded = true, e => OnAdFailedToLoad?.Invoke(this, e));

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[ad] interstitial shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => loaded = false;
    }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        private bool loaded;

        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request, string adUnitId) =>
            AdRequest.load("rewarded video", adUnitId, () => loaded = true, e => OnAdFailedToLoad?.Invoke(this, e));

        public bool IsLoaded() => loaded;

        /// <summary>Set by the host: the player closes the next video before its end, so it gives no reward.</summary>
        public bool SkipNext { get; set; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            if (SkipNext)
            {
                SkipNext = false;
                Console.WriteLine("[ad] rewarded video closed before its end");
            }
            else
            {
                Console.WriteLine("[ad] rewarded video played");
                OnAdRewarded?.Invoke(this, new Reward());
            }
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
