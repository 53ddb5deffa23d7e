// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): ads load, show, hide and are destroyed in memory, and each action prints one line.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum Gender
    {
        Male
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);

        private readonly int width;
        private readonly int height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return width + "x" + height;
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// Each builder method here ignores its argument and Build makes an empty request,
            /// while the plug-in's builder puts test devices, keywords, gender, birthday, extras
            /// and the child-directed tag into the request.
            /// </summary>
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected string adUnitId;
        private readonly string kind;
        private readonly string place;
        private bool loaded;

        protected Ad(string kind, string adUnitId, string place)
        {
            this.kind = kind;
            this.adUnitId = adUnitId;
            this.place = place;
        }

        private void Say(string text)
        {
            Console.WriteLine("AdMob " + kind + " " + adUnitId + (place == null ? "" : " at " + place) + ": " + text);
        }

        /// <summary>
        /// Loading here ends within the call and fails only for an empty id, while the plug-in
        /// loads over the network and raises its events later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                Say("failed to load");
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
                return;
            }
            loaded = true;
            Say(place == null ? "loaded" : "shown");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Here the ad opens, plays and closes within this call, while the plug-in raises the
        /// closed event only once the user dismisses the ad.
        /// </summary>
        public void Show()
        {
            if (!loaded)
            {
                Say("not loaded, nothing shown");
                return;
            }
            Say("shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Play();
            loaded = false;
            Say("closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Play()
        {
        }

        public void Hide()
        {
            Say("hidden");
        }

        public void Destroy()
        {
            loaded = false;
            Say("destroyed");
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner", adUnitId, position + " (" + adSize + ")")
        {
        }
    }

    public class NativeExpressAdView : Ad
    {
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base("native express ad", adUnitId, position + " (" + adSize + ")")
        {
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base("interstitial", adUnitId, null)
        {
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        private RewardBasedVideoAd() : base("rewarded video", null, null)
        {
        }

        internal static void Reset()
        {
            Instance = new RewardBasedVideoAd();
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }

        protected override void Play()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 10 });
        }
    }
}
