// Stand-in for the AdMob ad network, which can't be had here: it gives every ad at once and
// "shows" one by printing a line. A rewarded video ends with its reward on a later frame.
using UnityEngine;

namespace AdMob
{
    public class AdMobInterstitial
    {
        private bool loaded;

        public void Load()
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            Debug.Log("AdMob: interstitial ad shown");
        }
    }

    public class AdMobBanner
    {
        private bool shown;

        public void Show()
        {
            if (!shown)
            {
                Debug.Log("AdMob: banner shown");
            }
            shown = true;
        }

        public void Hide()
        {
            if (shown)
            {
                Debug.Log("AdMob: banner hidden");
            }
            shown = false;
        }
    }

    public class AdMobRewardedVideo
    {
        /// <summary>Only a test sets this: the network then has no video to give.</summary>
        public static bool NoFill;

        private bool loaded;
        private int shownOnFrame = -1;

        public void Load()
        {
            loaded = !NoFill;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            shownOnFrame = Time.frameCount;
            Debug.Log("AdMob: rewarded video shown");
        }

        /// <summary>True once, on a frame after Show, when the video has ended with its reward.</summary>
        public bool RewardEarned()
        {
            if (shownOnFrame < 0 || Time.frameCount == shownOnFrame)
            {
                return false;
            }
            shownOnFrame = -1;
            return true;
        }
    }
}
