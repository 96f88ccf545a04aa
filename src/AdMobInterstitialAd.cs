using UnityEngine;
using AdMob;

/// <summary>
/// The full-screen ad that Main asks for each time a form opens.
/// </summary>
public class AdMobInterstitialAd : MonoBehaviour
{
    private AdMobInterstitial interstitial;

    /// <summary>
    /// Loaded in Awake, because the first form can open in another component's Start.
    /// </summary>
    private void Awake()
    {
        interstitial = new AdMobInterstitial();
        interstitial.Load();
    }

    /// <summary>
    /// Shows the loaded ad unless ads are removed, then loads the next one.
    /// </summary>
    public void ShowInterstitial()
    {
        if (GetComponent<ShowAds>().Show == 1)
        {
            return;
        }

        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }

        interstitial.Load();
    }
}
