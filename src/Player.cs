/*
 * Holds one player's running state in private fields behind public properties: coins, diamonds,
 * level, XP, double-reward flags, a set of per-duration double-click values, lifetime statistics,
 * box capacity and click rate. Every property except LevelMAXClicks is a plain pass-through: the
 * setter stores whatever int or bool it gets, with no range check, event or save, and the getter
 * returns it. LevelMAXClicks is the one derived value, recomputed from the level on each read. The
 * class never touches PlayerPrefs, so its values last only as long as this component unless other
 * code stores them.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>
    /// NEXT_LEVEL_STEP and FIRST_LEVEL_XP set the threshold LevelMAXClicks returns, which is 1000
    /// at level 0 and rises by 100 per level.
    /// </summary>
    public static readonly int NEXT_LEVEL_STEP = 100;
    public static readonly int FIRST_LEVEL_XP = 1000;
    public static readonly int EGG_MAX_CLICKS = 100;
    /// <summary>
    /// Nothing here assigns the fields, so a new component starts with every number at 0 and every
    /// flag false.
    /// </summary>
    private int coins, diamonds, level, xp;
    private bool isDoubleCoins, isDoubleDiamonds, isDoubleClick;
    /// <summary>
    /// levelMaxClicks only stores the getter's last result; the five doubleClick ints are kept
    /// separately from the isDoubleClick flag and are not tied to it in this class.
    /// </summary>
    private int levelMaxClicks, doubleClick10s, doubleClick30s, doubleClick1m, doubleClick1h, doubleClick12h;
    private int statisticsAllClicksCount, statisticsAllCoinsCount, statisticsAllDiamondsCount, statisticsAllFriendsCount;
    private int capacity, clickPerMinute;

    /// <summary>
    /// The setter accepts any int, so coins can be set negative with nothing here stopping it.
    /// </summary>
    public int Coins
    {
        get
        {
            return coins;
        }
        set
        {
            coins = value;
        }
    }

    public bool IsDoubleCoins
    {
        get
        {
            return isDoubleCoins;
        }
        set
        {
            isDoubleCoins = value;
        }
    }

    public int Diamonds
    {
        get
        {
            return diamonds;
        }
        set
        {
            diamonds = value;
        }
    }

    public bool IsDoubleDiamonds
    {
        get
        {
            return isDoubleDiamonds;
        }
        set
        {
            isDoubleDiamonds = value;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
        set
        {
            level = value;
        }
    }

    public int XP
    {
        get
        {
            return xp;
        }
        set
        {
            xp = value;
        }
    }

    public bool IsDoubleClick
    {
        get
        {
            return isDoubleClick;
        }
        set
        {
            isDoubleClick = value;
        }
    }

    /// <summary>
    /// A read recomputes the value from level, so level 3 gives 1000 + 3 * 100 = 1300 and level 0
    /// gives 1000. A value given to the setter is overwritten by the next read, so setting this
    /// property never changes what callers get back.
    /// </summary>
    public int LevelMAXClicks
    {
        get
        {
            levelMaxClicks = FIRST_LEVEL_XP + (level * NEXT_LEVEL_STEP);
            return levelMaxClicks;
        }
        set
        {
            levelMaxClicks = value;
        }
    }

    public int DoubleClick10s
    {
        get
        {
            return doubleClick10s;
        }
        set
        {
            doubleClick10s = value;
        }
    }

    public int DoubleClick30s
    {
        get
        {
            return doubleClick30s;
        }
        set
        {
            doubleClick30s = value;
        }
    }

    public int DoubleClick1m
    {
        get
        {
            return doubleClick1m;
        }
        set
        {
            doubleClick1m = value;
        }
    }

    public int DoubleClick1h
    {
        get
        {
            return doubleClick1h;
        }
        set
        {
            doubleClick1h = value;
        }
    }

    public int DoubleClick12h
    {
        get
        {
            return doubleClick12h;
        }
        set
        {
            doubleClick12h = value;
        }
    }

    public int StatisticsAllClicksCount
    {
        get
        {
            return statisticsAllClicksCount;
        }
        set
        {
            statisticsAllClicksCount = value;
        }
    }

    public int StatisticsAllCoinsCount
    {
        get
        {
            return statisticsAllCoinsCount;
        }
        set
        {
            statisticsAllCoinsCount = value;
        }
    }

    public int StatisticsAllDiamondsCount
    {
        get
        {
            return statisticsAllDiamondsCount;
        }
        set
        {
            statisticsAllDiamondsCount = value;
        }
    }

    public int StatisticsAllFriendsCount
    {
        get
        {
            return statisticsAllFriendsCount;
        }
        set
        {
            statisticsAllFriendsCount = value;
        }
    }

    public int BoxCapacity
    {
        get
        {
            return capacity;
        }
        set
        {
            capacity = value;
        }
    }

    public int ClickPerMinute
    {
        get
        {
            return clickPerMinute;
        }
        set
        {
            clickPerMinute = value;
        }
    }
}
