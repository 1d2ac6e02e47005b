using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class SceneManager3 : MonoBehaviour {

    /// <summary>
    /// Static so Toscene2 can call ShowAd without a reference; each Start replaces it.
    /// </summary>
    public static InterstitialAd interstitial;
    /// <summary>
    /// 0 until an ad has been shown, then 1; the shown code never resets it, so scene loads keep it
    /// at 1.
    /// </summary>
    public static int showAd = 0;

    // Use this for initialization
    void Start () {
        this.CreateAndLoadInterstitial();
    }

    /// <summary>
    /// Shows the ad only once it has loaded and none has been shown yet. Start must have run first,
    /// or interstitial is null.
    /// </summary>
    public static void ShowAd()
    {
        if (interstitial.IsLoaded() && showAd == 0)
        {
            interstitial.Show();
            showAd = 1;
        }
    }
    

    /// <summary>
    /// The ad is destroyed on close and no replacement is requested here.
    /// </summary>
    public InterstitialAd CreateAndLoadInterstitial()
    {
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");

        // Called when an ad request has successfully loaded.
        interstitial.AdLoaded += (sender, args) =>
        {
        };
        // Called when an ad request failed to load.
        interstitial.AdFailedToLoad += (sender, args) =>
        {
        };
        // Called when an ad is shown.
        interstitial.AdOpened += (sender, args) =>
        {
        };
        // Called when the ad is closing.
        interstitial.AdClosing += (sender, args) =>
        {
        };
        // Called when the ad is closed.
        interstitial.AdClosed += (sender, args) =>
        {
            // Handle the ad closed event.
            interstitial.Destroy();
            
        };
        // Called when the ad click caused the user to leave the application.
        interstitial.AdLeftApplication += (sender, args) =>
        {
        };
        
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);

        return interstitial;
    }
    

    // Update is called once per frame
    void Update () {

    }
}
