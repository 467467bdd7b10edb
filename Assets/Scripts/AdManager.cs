/*
 * Sets up a persistent ad controller: on start it keeps itself and two ad objects alive across
 * scene loads, publishes itself through a static field, requests an interstitial, then loads the
 * MainMenu scene. Public methods forward banner and interstitial calls to the AdmobAd singleton.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {
	public Transform AdAgent;
	public Transform AdListener; 
	public static AdManager _instance;

	// Use this for initialization
	void Start () {
    	DontDestroyOnLoad(AdAgent);
    	DontDestroyOnLoad(AdListener);
    	DontDestroyOnLoad(transform);
	    // Other scripts reach the manager through this static field, so it stays null until this
	    // Start has run.
	    _instance = this;
		LoadAndHideIntestitial();
		Application.LoadLevel("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	} 

	public void showBanner(){
		AdmobAd.Instance().ShowBannerAd();
	}

	public void LoadAndHideIntestitial(){
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	public void LoadAndShowIntestitial(){
		AdmobAd.Instance().LoadInterstitialAd(false);
	}

	public void ShowInterstitial(){
		AdmobAd.Instance().ShowInterstitialAd();
	}

	public void HideBanner(){
		AdmobAd.Instance().HideBannerAd();
	}

	public void LoadBanner() {
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Universal_SmartBanner, AdmobAd.AdLayout.Bottom_Centered, 0, 0, false);
	}

	public void DestroyBanner() {
		AdmobAd.Instance().DestroyBannerAd();
	}
}
