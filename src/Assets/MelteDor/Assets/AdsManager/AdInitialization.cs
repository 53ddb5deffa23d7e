/*
 * Runs the startup sequence of the first scene. Unless ads were removed, it copies the serialized
 * ad unit ids into AdsManager's static fields, starts loading an interstitial and a rewarded
 * video, shows a top banner and preloads a Vungle placement. It then advances to the next scene
 * after a delay. The ids must be copied before the load calls, because AdsManager's load methods
 * read those static fields when they run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdInitialization : MonoBehaviour
{

    [SerializeField]
    private string AdmobBannerIdTop;
    [SerializeField]
    private string AdmobBannerIdBottom;
    [SerializeField]
    private string AdmobBannerIdLeft;
    [SerializeField]
    private string AdmobBannerIdRight;
    [SerializeField]
    private string AdmobInterstitialId;
    [SerializeField]
    private string AdmobNativeExpressIdAtBottomLeft;
    [SerializeField]
    private string AdmobNativeExpressIdAtBottomRight;
    [SerializeField]
    private string AdmobrewardBasedVideoId;
    [SerializeField]
    private string UnityId;
    [SerializeField]
    private string HeyzapId;
    [SerializeField]
    private string FacebookBannerId;
    [SerializeField]
    private string FacebookInterstitialId;
    [SerializeField]
    private string FacebookNativeIdLeft;
    [SerializeField]
    private string FacebookNativeIdRight;

    [SerializeField]
    private float loadingtime = 6f;

    private void Awake()
    {
        // Invoke delays below run on scaled time, so a time scale of 0 would stop ShowGameLoading
        // and ShowNextLevel from ever firing.
        Time.timeScale = 1f;
    }

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when the key is absent, so ads run until a non-zero Removeads value is
        // stored.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.AdmobBannerIdTop = AdmobBannerIdTop.Trim();
            AdsManager.AdmobBannerIdLeft = AdmobBannerIdLeft.Trim();
            AdsManager.AdmobBannerIdRight = AdmobBannerIdRight.Trim();
            AdsManager.AdmobBannerIdBottom = AdmobBannerIdBottom.Trim();
            AdsManager.AdmobInterstitialId = AdmobInterstitialId.Trim();
            AdsManager.AdmobNativeExpressIdAtBottomLeft = AdmobNativeExpressIdAtBottomLeft.Trim();
            AdsManager.AdmobNativeExpressIdAtBottomRight = AdmobNativeExpressIdAtBottomRight.Trim();
            AdsManager.AdmobrewardBasedVideoId = AdmobrewardBasedVideoId.Trim();
            AdsManager.FacebookInterstitialId = FacebookInterstitialId.Trim();
            AdsManager.FacebookBannerId = FacebookBannerId.Trim();

            AdsManager.Instance.LoadAdmobInterstitial();
            AdsManager.Instance.LoadAdmobRewardBasedVideo();
            AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
            
           AdsManager.Instance.LoadVungleDefault(); 
           
            // Invoke finds methods by name, so renaming ShowGameLoading stops it silently. With
            // the default 6 s this fires at 5 s, one second before ShowNextLevel. If this is build
            // index 0, closing that interstitial also advances the scene through
            // AdsManager.HandleInterstitialClosed.
            Invoke("ShowGameLoading", loadingtime - 1);
            

        }
        else
        {
            // Without ads the scene waits only 2 s before ShowNextLevel.
            loadingtime = 2.0f;
        }
      
        Invoke("ShowNextLevel", loadingtime);
        AdsTypeAndDefaultSetting.ClassDefaultSetting();
    }

    private void ShowBanner()
    {
    }

    private void ShowNextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    private void ShowGameLoading()
    {
        AdsManager.Instance.ShowGameLoadingAds();
    }
}
