using UnityEngine;
using AdMob;

/// <summary>
/// Rewarded videos for free coins, diamonds and a 10-second double click. They stay available when
/// ads are removed. Type is set by the caller after ShowVideo returns, so the reward is given when
/// the video ends on a later frame.
/// </summary>
public class VideoAdShow : MonoBehaviour
{
    public static readonly int VIDEO_WIN_COINS = 0;
    public static readonly int VIDEO_WIN_DIAMONDS = 1;
    public static readonly int VIDEO_WIN_X2_10_SECONDS = 2;

    private const int REWARD_COINS = 5;
    private const int REWARD_DIAMONDS = 2;

    private AdMobRewardedVideo video;
    private Main main;

    public int Type { get; set; }

    private void Awake()
    {
        video = new AdMobRewardedVideo();
        video.Load();
    }

    private void Start()
    {
        main = GameObject.Find(MainPrefs.MAIN_CAMERA).GetComponent<Main>();
    }

    /// <summary>
    /// Starts a video and returns true when one is ready; false tells the caller to show the
    /// no-video hint.
    /// </summary>
    public bool ShowVideo()
    {
        if (!video.IsLoaded())
        {
            video.Load();
            return false;
        }

        video.Show();
        return true;
    }

    private void Update()
    {
        if (!video.RewardEarned())
        {
            return;
        }

        if (Type == VIDEO_WIN_COINS)
        {
            main.IncreaseCoins(REWARD_COINS);
            main.UpdateCoinsGUI();
            main.ShowHint(HintFadeOut.TYPE_COINS);
        }

        if (Type == VIDEO_WIN_DIAMONDS)
        {
            main.IncreaseDiamonds(REWARD_DIAMONDS);
            main.UpdateDiamondsGUI();
            main.ShowHint(HintFadeOut.TYPE_DIAMONDS);
        }

        if (Type == VIDEO_WIN_X2_10_SECONDS)
        {
            main.GetComponentsStore().Tab1X2ClickBuy(ComponentsFormStore.COINS_DOUBLE_CLICK_FREE);
            main.componentsFormPowerUp.UpdateFormText();
            main.ShowHint(HintFadeOut.TYPE_X2_CLICK);
        }

        video.Load();
    }
}
