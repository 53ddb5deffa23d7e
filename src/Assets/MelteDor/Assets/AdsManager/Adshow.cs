using UnityEngine;

/// <summary>
/// UI entry points for buttons. Each call forwards to the persistent AdsManager instance.
/// </summary>
public class Adshow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
   
    public void banner() {
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();

    }

    public void Hidebanner()
    {
        AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();

    }

    public void intertital()
    {
        AdsManager.Instance.LevelPaused();
    }
    public void back()
    {
        AdsManager.Instance.BackPress1();
    }
}
