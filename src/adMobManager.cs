/*
 * Loads AdMob interstitials for three points in play, based on a consent choice and a no-ads flag
 * saved in PlayerPrefs. Awake keeps one instance in the static field. Start reads the saved
 * consent, shows the consent prompt when no choice exists, and loads all three ads. SetGameConsent
 * saves a new choice and reloads them, and each close handler destroys its ad and loads a new one.
 * The Show methods each call the static Java method showI through AndroidJavaClass.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adMobManager : MonoBehaviour {
	public enum GDPRConsent {Unset,Accept,Deny}
	private bool hasShownOnce;
    [Tooltip("Assign the Android IDs here")]
    public string interAndroidIDPlay; 
    [Tooltip("Assign the Android IDs here")]
    public string interAndroidIDGameFinish; 
    [Tooltip("Assign the Android IDs here")]
    public string interAndroidIDGameExit;


	static adMobManager _instance;
	public static adMobManager myAdmobInstance; 
    InterstitialAd interstitialPlay,interstitialExit, interstitialLevel;
    public bool startupAdShown;
    public GameObject concentPromptObj;
    private int value;
    private string consent;
    bool adsAllowed = true;
    // Use this for initialization
    void Awake(){
		startupAdShown = false;
        // Any later copy destroys its own GameObject, so myAdmobInstance keeps the first instance.
        if (myAdmobInstance != null && myAdmobInstance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            myAdmobInstance = this;
        }
    }
    void Start () {
        // GetInt returns 0 when the key is missing, so a first launch reads Unset, which counts as
        // consent below.
        value = PlayerPrefs.GetInt("myconcent");
     
        // No saved key means the player has never answered, so the prompt is shown. A saved Unset
        // hides it, and a saved Accept or Deny leaves it as the scene set it.
        if (!PlayerPrefs.HasKey("myconcent"))
        {
            concentPromptObj.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("myconcent") == (int)GDPRConsent.Unset)
        {
            concentPromptObj.SetActive(false);
        }

        // consent becomes the AdMob "npa" extra: "1" (Deny) asks for non-personalized ads, and "0"
        // is used otherwise.
        if (value == (int)GDPRConsent.Unset || value == (int)GDPRConsent.Accept)
            consent = "0";
        else
            consent = "1";

        DontDestroyOnLoad (this.gameObject);
		myAdmobInstance = this;
        SetAdsOnOff();
        RequestInterstitial();
	}
    public void SetGameConsent(int value) {
        // Unset is stored as Accept, so a later Start never treats the answer as missing. Every
        // choice reloads all three ads with the new consent string.
        if (value == (int)GDPRConsent.Unset || value == (int)GDPRConsent.Accept)
        {
            consent = "0";
            PlayerPrefs.SetInt("myconcent", (int)GDPRConsent.Accept);
            RequestInterstitial();
        }
        else
        {
            consent = "1";
            PlayerPrefs.SetInt("myconcent", (int)GDPRConsent.Deny);
            RequestInterstitial();
        }
    }

    // Update is called once per frame
    void Update () {
    }
    void RequestInterstitial()
    {
        Debug.Log("Ads requested");
        // The no-ads flag is read again first, so a saved purchase skips loading any ad.
        SetAdsOnOff();
        if (adsAllowed)
        {
            RequestPlayInterStital();
            RequestLevelsInterStital();
            RequestExitInterStital();
        }
    }
    void RequestPlayInterStital()
    {
        // Each load creates a new ad object. Its close handler is attached before loading, so
        // closing the ad starts a reload.
        interstitialPlay = new InterstitialAd (interAndroidIDPlay);
        interstitialPlay.OnAdClosed += HandleOnAdClosedPlay;
        AdRequest request = new AdRequest.Builder ().AddExtra("npa",consent).Build ();
        interstitialPlay.LoadAd(request);
    }
    void RequestExitInterStital()
    {
        interstitialExit = new InterstitialAd (interAndroidIDGameExit);
        interstitialExit.OnAdClosed += HandleOnAdClosedExit;
        AdRequest request = new AdRequest.Builder ().AddExtra("npa",consent).Build ();
        interstitialExit.LoadAd(request);

    }
    void RequestLevelsInterStital()
    {
        interstitialLevel = new InterstitialAd (interAndroidIDGameFinish);
        interstitialLevel.OnAdClosed += HandleOnAdClosedLevels;
        AdRequest request = new AdRequest.Builder ().AddExtra("npa",consent).Build ();
        interstitialLevel.LoadAd(request);

    }		
    public void ShowInterAdPlay()
    {
        AndroidJavaClass adManagerClass= new AndroidJavaClass("com.ads.AdManger");

        adManagerClass.CallStatic("showI");
        adManagerClass.Dispose();
    }
    public void ShowInterAdExit()
    {
        AndroidJavaClass adManagerClass= new AndroidJavaClass("com.ads.AdManger");

        adManagerClass.CallStatic("showI");
        adManagerClass.Dispose();
    }
    public void ShowInterAdLevelCompletion()
    {
        AndroidJavaClass adManagerClass= new AndroidJavaClass("com.ads.AdManger");

        adManagerClass.CallStatic("showI");
        adManagerClass.Dispose();
    }
		

    public void HandleOnAdClosedPlay(object sender, System.EventArgs args)
    {
        // Destroys the closed ad and loads a new one. This path does not check adsAllowed.
        interstitialPlay.Destroy();

        RequestPlayInterStital();
			
    }	
    public void HandleOnAdClosedLevels(object sender, System.EventArgs args)
    {
        interstitialLevel.Destroy();
        RequestLevelsInterStital();
	}
    public void HandleOnAdClosedExit(object sender, System.EventArgs args)
    {
        interstitialExit.Destroy();
        RequestExitInterStital();
    }
    public void SetAdsOnOff()
    {


        // A missing key reads 0, so ads stay on unless the flag is exactly 1.
        if (PlayerPrefs.GetInt("OfferspecialNoAds") == 1)
         { 
			adsAllowed = false;
		}else
        {
            adsAllowed = true;

        }
    }
}
