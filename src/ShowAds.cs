using UnityEngine;
using AdMob;

/// <summary>
/// The ad banner under the header. Show is 1 once ads are removed (PREF_HIDE_ADS); while it is 0
/// the banner is shown and the header sits lower to make room for it.
/// </summary>
public class ShowAds : MonoBehaviour
{
    private int show;
    private AdMobBanner banner;
    private ResizeHeaderComponents header;

    /// <summary>
    /// Setting it moves the banner and the header at once.
    /// </summary>
    public int Show
    {
        get
        {
            return show;
        }
        set
        {
            show = value;
            UpdateBanner();
        }
    }

    private void Awake()
    {
        show = PlayerPrefs.GetInt(MainPrefs.PREF_HIDE_ADS, 0);
        banner = new AdMobBanner();
    }

    /// <summary>
    /// The header finds its transforms in its own Start, which runs first on the main camera.
    /// </summary>
    private void Start()
    {
        header = GameObject.Find(MainPrefs.MAIN_CAMERA).GetComponent<ResizeHeaderComponents>();

        UpdateBanner();
    }

    private void UpdateBanner()
    {
        bool bannerShow = show != 1;

        if (bannerShow)
        {
            banner.Show();
        }
        else
        {
            banner.Hide();
        }

        header.UpdateMainGUITransform(bannerShow);
    }
}
