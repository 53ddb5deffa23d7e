/*
 * Puts two ad SDKs behind one object that persists across scenes: Google Mobile Ads banners, an
 * interstitial, native express views and a rewarded video, plus three Vungle placements. Ad unit
 * ids live in public static strings that callers must fill in before any Admob load method runs,
 * because every load reads them at call time. Awake starts Vungle, wires the rewarded video events
 * and keeps the first instance; later callers reach it through Instance. Each view field holds one
 * SDK object at a time, and the interstitial and rewarded video reload themselves when closed.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;


public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance, set either by the first Awake or lazily by the getter.
    /// </summary>
    private static AdsManager _instance;

   

    /// <summary>
    /// Shared by the top-left and bottom banner methods, so showing one replaces the other.
    /// </summary>
    BannerView bannerView;
    BannerView bannerViewLeft;
    BannerView bannerViewRight;

    BannerView bannerViewTopRight;

    InterstitialAd interstitial;
    NativeExpressAdView nativeExpressAdViewAtBottomLeft;
    NativeExpressAdView nativeExpressAdViewAtBottomRight;

    /// <summary>
    /// Taken from the SDK's shared RewardBasedVideoAd.Instance in Awake; its event handlers are
    /// attached only there.
    /// </summary>
    RewardBasedVideoAd rewardBasedVideo;
    bool isLoaded = false;

    /// <summary>
    /// Read by the load and show methods at the moment they run, so assigning a new id affects only
    /// views created afterwards.
    /// </summary>
    public static string AdmobInterstitialId;
    public static string AdmobBannerIdTop;
    public static string AdmobBannerIdBottom;
    public static string AdmobBannerIdLeft;
    public static string AdmobBannerIdRight;
    public static string AdmobNativeExpressIdAtBottomLeft;
    public static string AdmobNativeExpressIdAtBottomRight;
    public static string AdmobrewardBasedVideoId;

   

    public static string FacebookInterstitialId;
    public static string FacebookBannerId;

    public static string AdType;

    
    public static string zoneId = "rewardedVideo";
    
    /// <summary>
    /// Keys of the placements dictionary; their key order there fixes the indexes 0, 1 and 2 used
    /// by every Vungle method.
    /// </summary>
    public static string VungleDefaultId = "DEFAULT-PLACEMENT_ID";
    public static string VungleInterstitalId = "INTERSTITIAL-PLACEMENT_ID";
    public static string VungleRewardedId = "REWARDED-PLACEMENT_ID";


    /// <summary>
    /// Position and size of the alert window drawn by OnGUI, computed once in Awake from the screen
    /// size at that time.
    /// </summary>
    private Rect windowRect;
    /// <summary>
    /// Set when a rewarded video is requested but not loaded; OnGUI draws the alert while it is
    /// true, and the Ok button clears it.
    /// </summary>
    private bool show = false;
    private bool guicheck = true;

    private bool adInited = false;
    private string androidAppID = "VUNGLE_APP_ID";
    
    /// <summary>
    /// Playable state per Vungle placement, updated by adPlayableEvent; its keys also supply the
    /// ids passed to Vungle.init and copied into placementIdList.
    /// </summary>
    Dictionary<string, bool> placements = new Dictionary<string, bool>(){
        {VungleDefaultId, false},
        {VungleInterstitalId, false},
        {VungleRewardedId, false}};

    /// <summary>
    /// Index 0 is expected to be the default placement, 1 the interstitial and 2 the rewarded one,
    /// in the key order the dictionary yields. The Vungle methods index it directly, so it must be
    /// filled in Awake before any of them runs.
    /// </summary>
    private List<string> placementIdList;
    
    public static AdsManager Instance
    {
        get
        {
            // Searches the loaded scenes when Instance is used before any Awake has run; an
            // AdsManager must exist in the scene for this to return a usable object.
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<AdsManager>();

                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    private void OnGUI()
    {

        if (show)
        {
            // Drawn on every GUI pass while show is true; DialogWindow supplies the contents.
            windowRect = GUI.Window(0, windowRect, DialogWindow, "Alert");
        }
    }


    void DialogWindow(int windowID)
    {

        var yPos = 20;
        GUI.Label(new Rect(5, yPos, windowRect.width - 50, 20), "Your Advertisement Can't Load Sucessfully");
        GUI.Label(new Rect(5, yPos + 30, windowRect.width - 50, 20), "Your Connection Was Loss / Bad Connection / Add Availble After 100 sec");
        // With the 600 px window set in Awake the button is 100 px wide (600 - 500), placed 250 px
        // from the left at y 120.
        if (GUI.Button(new Rect(250, yPos + 100, windowRect.width - 500, 20), "Ok"))
        {
            show = false;
        }

    }






    // Use this for initialization
    void Awake()
    {
        // On a 1920x1080 screen this gives x = 710 and y = 440, with a fixed 600x150 size.
        windowRect = new Rect((Screen.width - 500) / 2, (Screen.height - 200) / 2, 600, 150);

        
        DebugLog("Initializing the Vungle SDK");
        // Copies the dictionary keys into the array form Vungle.init takes; the list below holds
        // the same keys for access by index.
        string[] placementIdsArray = new string[placements.Keys.Count];
        placements.Keys.CopyTo(placementIdsArray, 0);
        
        placementIdList = new List<string>(placements.Keys);
        
       

       
        Vungle.init(androidAppID, placementIdsArray);
        initializeEventHandlers();
        
        // Loads the interstitial and rewarded placements 3 s later; the default placement is
        // loaded separately by LoadVungleDefault.
        Invoke("loadvungle", 3f);
       
               

        // The first instance registers itself and survives scene loads; any later one destroys its
        // own GameObject.
        if (_instance == null)
        {
            _instance = this;

            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }

        // Handlers attach to the SDK-wide rewarded video object here; nothing loads until
        // LoadAdmobRewardBasedVideo is called.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

    }

    /// <summary>
    /// Every Admob load gets a fresh request with the same test devices, keyword, targeting and
    /// extras, so a change here applies to all banner, interstitial, native and rewarded requests.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("TEST_DEVICE_ID")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }




    //handling all Vungle function
    void loadvungle() {
        // Invoked by name from Awake; it only requests ads and shows nothing.
        LoadVungleIntertital();
        LoadVungleRewarded();
    }

    public void LoadVungleDefault() {
        // Loads index 0; VungleDefault plays it, and BackPress, BackPress1 and LevelPaused try it
        // first.
        Vungle.loadAd(placementIdList[0]);
    }
    public void VungleDefault()
    {
        Vungle.playAd(placementIdList[0]);

    }
    public void LoadVungleIntertital()
    {
        Vungle.loadAd(placementIdList[1]);

    }
    public void VungleIntertital()
    {
        // Plays index 1 with an orientation option; the other play calls pass only the id.
        Vungle.playAd(new Dictionary<string, object>() { { "orientation", true } }, placementIdList[1]);

    }
   
    
    public void LoadVungleRewarded()
    {
        Vungle.loadAd(placementIdList[2]);

    }
    
    //Vungle Rewarded Add
    
    public void Vunglerewarded()
    {
        // Plays only when Vungle reports an ad ready; either way the rewarded and interstitial
        // placements are requested again, so a later call can find them available.
        if(Vungle.isAdvertAvailable(placementIdList[2]))
        {
            var options = new Dictionary<string,object>();
            options["userTag"] = "test_user_id";
            options["alertTitle"] = "Careful!";
            options["alertText"] = "If the video isn't completed you won't get your reward! Are you sure you want to close early?";
            options["closeText"] = "Close";
            options["continueText"] = "Keep Watching";
            Vungle.playAd(placementIdList[2]);
            
            Vungle.loadAd(placementIdList[2]);
            Vungle.loadAd(placementIdList[1]);
        }
        else{
            Vungle.loadAd(placementIdList[2]);
            Vungle.loadAd(placementIdList[1]);
        }

    }

    ///////////////////////////////////////Admob_Banner//////////////
    public void ShowAdmobLargeBannerAtBottomLeft()
    {
        string adUnitId = AdsManager.AdmobBannerIdLeft;

        // Destroying the previous view first means repeated calls leave a single left-hand view;
        // this one is a medium rectangle at the bottom left.
        if (bannerViewLeft != null)
        {
            bannerViewLeft.Destroy();
        }

        bannerViewLeft = new BannerView(adUnitId, AdSize.MediumRectangle, AdPosition.BottomLeft);

        bannerViewLeft.OnAdLoaded += HandleAdLoaded;
        bannerViewLeft.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerViewLeft.OnAdOpening += HandleAdOpened;
        bannerViewLeft.OnAdClosed += HandleAdClosed;
        bannerViewLeft.OnAdLeavingApplication += HandleAdLeftApplication;


        bannerViewLeft.LoadAd(CreateAdRequest());

    }

    public void ShowAdmobLargeBannerAtBottomLeft_As_Small()

    {
        string adUnitId = AdsManager.AdmobBannerIdLeft;

        if (bannerViewLeft != null)
        {
            bannerViewLeft.Destroy();
        }

        // Uses the same slot as the medium rectangle method, so switching sizes replaces the view
        // rather than adding a second one.
        bannerViewLeft = new BannerView(adUnitId, AdSize.Banner, AdPosition.BottomLeft);

        bannerViewLeft.OnAdLoaded += HandleAdLoaded;
        bannerViewLeft.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerViewLeft.OnAdOpening += HandleAdOpened;
        bannerViewLeft.OnAdClosed += HandleAdClosed;
        bannerViewLeft.OnAdLeavingApplication += HandleAdLeftApplication;


        bannerViewLeft.LoadAd(CreateAdRequest());

    }

    public void ShowAdmobLargeBannerAtBottomRight()
    {
        string adUnitId = AdsManager.AdmobBannerIdRight;

        if (bannerViewRight != null)
        {
            bannerViewRight.Destroy();
        }

        // Mirrors the left-hand pair: bannerViewRight holds either this medium rectangle or the
        // small banner from the next method.
        bannerViewRight = new BannerView(adUnitId, AdSize.MediumRectangle, AdPosition.BottomRight);

        // Register for ad events.
        bannerViewRight.OnAdLoaded += HandleAdLoaded;
        bannerViewRight.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerViewRight.OnAdOpening += HandleAdOpened;
        bannerViewRight.OnAdClosed += HandleAdClosed;
        bannerViewRight.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerViewRight.LoadAd(CreateAdRequest());

    }

    public void ShowAdmobLergeBannerAtBottomRight_As_Small()
    {
        string adUnitId = AdsManager.AdmobBannerIdRight;

        if (bannerViewRight != null)
        {
            bannerViewRight.Destroy();
        }

        bannerViewRight = new BannerView(adUnitId, AdSize.Banner, AdPosition.BottomRight);

        // Register for ad events.
        bannerViewRight.OnAdLoaded += HandleAdLoaded;
        bannerViewRight.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerViewRight.OnAdOpening += HandleAdOpened;
        bannerViewRight.OnAdClosed += HandleAdClosed;
        bannerViewRight.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerViewRight.LoadAd(CreateAdRequest());

    }

    public void ShowAdmobSmallBannerTopRight()
    {
        string adUnitId = AdsManager.AdmobBannerIdTop;

        if (bannerViewTopRight != null)
        {
            bannerViewTopRight.Destroy();
        }

        // Uses the top ad unit id but its own view field, so it can stay up alongside the banner
        // from ShowAdmobSmallBannerTopLeft.
        bannerViewTopRight = new BannerView(adUnitId, AdSize.Banner, AdPosition.TopRight);

        bannerViewTopRight.OnAdLoaded += HandleAdLoaded;
        bannerViewTopRight.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerViewTopRight.OnAdOpening += HandleAdOpened;
        bannerViewTopRight.OnAdClosed += HandleAdClosed;
        bannerViewTopRight.OnAdLeavingApplication += HandleAdLeftApplication;

        bannerViewTopRight.LoadAd(CreateAdRequest());
    }

    public void ShowAdmobSmallBannerTopLeft()
    {

        string adUnitId = AdsManager.AdmobBannerIdTop;

       


        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        // Replaces whatever ShowAdmobBannerAtBottom last put in bannerView.
        bannerView = new BannerView(adUnitId,AdSize.Banner ,AdPosition.Top);

        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;


        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());

    }

    public void ShowAdmobBannerAtBottom()
    {
        string adUnitId = AdsManager.AdmobBannerIdBottom;

      
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        // Shares bannerView with the top banner, so after this call HideAdmobSmallBannerAtTopLeft
        // and DestroyAdmobBannerAtTop act on the bottom banner.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());

    }

    ////////////////////////////////////////Admob_Interstitial/////////////////
    public void LoadAdmobInterstitial()
    {
        string adUnitId = AdsManager.AdmobInterstitialId;


         // An Admob InterstitialAd is shown only once, so each load creates a new object after
         // destroying the old one.
         if (interstitial != null)
        {
            interstitial.Destroy();
        }


        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }

    ///////////////////////////////////////Admob_Express///////////////

    public void ShowAdmobNativeExpressAdViewAtBottomLeft()
    {
        string adUnitId = AdsManager.AdmobNativeExpressIdAtBottomLeft;

        if (nativeExpressAdViewAtBottomLeft != null)
        {
            nativeExpressAdViewAtBottomLeft.Destroy();
        }


        // Both native express views use a fixed 280 by 250 size and share one set of handlers.
        nativeExpressAdViewAtBottomLeft = new NativeExpressAdView(adUnitId, new AdSize(280,250), AdPosition.BottomLeft);
        nativeExpressAdViewAtBottomLeft.OnAdLoaded += HandleNativeExpressAdLoaded;
        nativeExpressAdViewAtBottomLeft.OnAdFailedToLoad += HandleNativeExpresseAdFailedToLoad;
        nativeExpressAdViewAtBottomLeft.OnAdOpening += HandleNativeExpressAdOpened;
        nativeExpressAdViewAtBottomLeft.OnAdClosed += HandleNativeExpressAdClosed;
        nativeExpressAdViewAtBottomLeft.OnAdLeavingApplication += HandleNativeExpressAdLeftApplication;
        nativeExpressAdViewAtBottomLeft.LoadAd(CreateAdRequest());
    }

    public void ShowGameLoadingAds()
    {
        // Shows only if the load started by AdInitialization has finished; otherwise nothing
        // happens and no reload is requested. The interstitial must already exist, so
        // LoadAdmobInterstitial has to run first.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }

    }


    public void BackPress()
    {
        // Tries the default placement first; otherwise both inner branches play the interstitial
        // placement and preload the rewarded one.
        if (Vungle.isAdvertAvailable(placementIdList[0]))
        {
            Vungle.playAd(placementIdList[0]);
            Vungle.loadAd(placementIdList[1]);
            Vungle.loadAd(placementIdList[2]);
        }
        else
        {
            if (Vungle.isAdvertAvailable(placementIdList[1]))
            {
                Vungle.playAd(placementIdList[1]);
                Vungle.loadAd(placementIdList[2]);
            }
            else
            {
                Vungle.playAd(placementIdList[1]);
                Vungle.loadAd(placementIdList[2]);
            }

        }
    }
    public void BackPress1()
    {
        if (Vungle.isAdvertAvailable(placementIdList[0]))
        {
            Vungle.playAd(placementIdList[0]);
            Vungle.loadAd(placementIdList[1]);
            Vungle.loadAd(placementIdList[2]);
        }
        else
        {
            if (Vungle.isAdvertAvailable(placementIdList[1]))
            {
                Vungle.playAd(placementIdList[1]);
                Vungle.loadAd(placementIdList[2]);
            }
            else
            {
                // When neither Vungle placement is ready, shows the Admob interstitial without an
                // IsLoaded check, starts the next interstitial load, and still asks Vungle to play
                // placement 1.
                interstitial.Show();
                LoadAdmobInterstitial();
                Vungle.playAd(placementIdList[1]);
                Vungle.loadAd(placementIdList[2]);
            }

        }
    }
    public void LevelPaused()
    {
        // Order of preference: a loaded Admob interstitial, then the default Vungle placement,
        // then the interstitial placement; if none is ready, nothing is shown.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            Vungle.loadAd(placementIdList[1]);
            Vungle.loadAd(placementIdList[2]);
        }
        else
        {
            if (Vungle.isAdvertAvailable(placementIdList[0]))
            {
                // When a Vungle ad plays instead, a new Admob interstitial load starts so the next
                // pause can use it.
                LoadAdmobInterstitial();
                Vungle.playAd(placementIdList[0]);
                Vungle.loadAd(placementIdList[1]);
                Vungle.loadAd(placementIdList[2]);
            }
            else if (Vungle.isAdvertAvailable(placementIdList[1]))
            {
                LoadAdmobInterstitial();
                Vungle.playAd(placementIdList[1]);
                Vungle.loadAd(placementIdList[2]);
            }
        }
       
    }

    public void ShowAdmobNativeExpressAdViewAtBottomRight()
    {
        string adUnitId = AdsManager.AdmobNativeExpressIdAtBottomRight;

        if (nativeExpressAdViewAtBottomRight != null)
        {
            nativeExpressAdViewAtBottomRight.Destroy();
        }

        nativeExpressAdViewAtBottomRight = new NativeExpressAdView(adUnitId, new AdSize(280, 250), AdPosition.BottomRight);
        nativeExpressAdViewAtBottomRight.OnAdLoaded += HandleNativeExpressAdLoaded;
        nativeExpressAdViewAtBottomRight.OnAdFailedToLoad += HandleNativeExpresseAdFailedToLoad;
        nativeExpressAdViewAtBottomRight.OnAdOpening += HandleNativeExpressAdOpened;
        nativeExpressAdViewAtBottomRight.OnAdClosed += HandleNativeExpressAdClosed;
        nativeExpressAdViewAtBottomRight.OnAdLeavingApplication += HandleNativeExpressAdLeftApplication;
        nativeExpressAdViewAtBottomRight.LoadAd(CreateAdRequest());
    }
    /////////////Admob RewardedVideo////////////
    public void LoadAdmobRewardBasedVideo()
    {
        string adUnitId = AdsManager.AdmobrewardBasedVideoId;
        // The id is passed on each load; results go to the handlers wired in Awake, and
        // HandleRewardBasedVideoClosed calls this method again.
        rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
    }

    public void ShowAdmobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            // A miss only starts a load, so a later call is needed to actually show the ad.
            this.LoadAdmobInterstitial();
        }
    }

    public void ShowAdmobRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            // No load starts here. The alert stays up until Ok is pressed, and a new video comes
            // only from HandleRewardBasedVideoClosed or another LoadAdmobRewardBasedVideo call.
            show = true;
        }

    }

    public void DestroyInterstitial()
    {
        interstitial.Destroy();
    }

    public void HideAdmobSmallBannerAtTopLeft()
    {
        // These Hide and Destroy methods use their view fields directly, so the matching show
        // method must have run first.
        bannerView.Hide();
    }

    public void HideAdmobSmallBannerAtTopRight()
    {
        bannerViewTopRight.Hide();
    }

    public void HideAdmobLargeBannerAtBottomLeft()
    {
        bannerViewLeft.Hide();
    }

    public void HideAdmobLargeBannerAtBottomRight()
    {
        bannerViewRight.Hide();
    }

    public void DestroyAdmobBannerAtTop()
    {
        bannerView.Destroy();
    }

    public void DestroyAdmobBannerAtBottomLeft()
    {
        bannerViewLeft.Destroy();
    }

    public void DestroyAdmobBannerAtBottomRight()
    {
        bannerViewRight.Destroy();
    }

    public void HideAdmobNativeExpressAdViewAtBottomRight()
    {
        nativeExpressAdViewAtBottomRight.Hide();
    }

    public void DestroyAdmobNativeExpressAtBottomRight()
    {
        nativeExpressAdViewAtBottomRight.Hide();
    }

    public void HideAdmobNativeExpressAdViewAtBottomLeft()
    {
        nativeExpressAdViewAtBottomLeft.Hide();
    }

    public void DestroyAdmobNativeExpressAdViewAtBottomLeft()
    {
        nativeExpressAdViewAtBottomLeft.Hide();
    }

    #region AdmobBannerCallback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
    #endregion

    #region AdmobInterstitialCallback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {

        // In build index 0, closing the interstitial moves to the next scene, the same step
        // AdInitialization.ShowNextLevel takes; in any other scene
        // AdsTypeAndDefaultSetting.AdsClosedEvent is called instead.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        else {
            AdsTypeAndDefaultSetting.AdsClosedEvent();
        }
        // Reloads after every close, so an interstitial is ready for the next show call.
        LoadAdmobInterstitial();

    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region AdmobNativeExpressCallback handlers
    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdLeftApplication event received");
    }

    #endregion

    #region HandleRewardBasedVideoCallback
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Reloading on close keeps a rewarded video on the way for the next
        // ShowAdmobRewardBasedVideo.
        this.LoadAdmobRewardBasedVideo();
        print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The reward's type and amount are only logged; nothing is credited to the player in this
        // handler.
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for "
                            + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender,
                                                      EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
    // Vungle Function

private void initializeEventHandlers()
    {
        // Called from Awake; these handlers only log, except the playable and initialize ones,
        // which update state.
        Vungle.onAdStartedEvent += (placementID) =>
        {
            DebugLog("Ad " + placementID + " is starting!  Pause your game  animation or sound here.");
           
        };
        Vungle.onAdFinishedEvent += (placementID, args) =>
        {
            DebugLog("Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
          
        };
        Vungle.adPlayableEvent += (placementID, adPlayable) =>
        {
            DebugLog("Ad's playable state has been changed! placementID " + placementID + ". Now: " + adPlayable);
            // The indexer adds an entry if Vungle reports an id not already in the dictionary;
            // placementIdList is not rebuilt, so the indexes used elsewhere stay the same.
            placements[placementID] = adPlayable; // Update placement's playable status
          
        };
        Vungle.onLogEvent += (log) =>
        {
            DebugLog("Log: " + log);
        };
        Vungle.onInitializeEvent += () =>
        {
            // Set once the SDK reports that initialization has finished.
            this.adInited = true;
            DebugLog("SDK initialized");
           
        };
    }

private void DebugLog(string message)
    {
        // DateTime.Today carries only the date, so the time part of every log line is midnight.
        Debug.Log("VungleUnitySample " + DateTime.Today + ": " + message);
    }

}
