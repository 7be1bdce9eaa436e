/*
 * Holds game-wide state in static members. Plain static fields hold per-run values such as fuel,
 * health, score, multiplier and coins this game, and these live only in memory. The properties
 * that use PlayerPrefs persist between sessions: total coins, environment, the three running
 * missions, and the boost, magnet and doubler counts. OnGameRestart puts per-run values back to
 * their start values before a new run.
 */
using UnityEngine;

public class DataHadler {
    public static bool GamePause;
    public static int TotalRotaion;
    public static int _ReviveNo = 0;
    public static int _GameOverCount;
    public static bool GameOver = false;
    public static int TotalCoinCollectedPerGame;
    public static int _CrayonIndex;
    public static int _PathIndex;
    public static int PerfectLandingCount;
    public static int Inverted;
    public static int _TotalRotation;
    public static int NextMultiplier;
    public static int _Score;
    private static ScreenType meScreenName;
    private static PrevScreen meLastSelectedScreen;
    /// <summary>
    /// These three start at 1f; OnGameRestart resets fuel and health to 1f but leaves
    /// RemainingBoost unchanged.
    /// </summary>
    public static float RemainingFuel = 1f;
    public static float TruckHealth = 1f;
    public static float RemainingBoost = 1f;
    public static int Multiplier = 1;
    public static int _TotalChkPoint = 1;

    public static int TotalCoinCollected
    {
        get
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads 0 coins.
            return PlayerPrefs.GetInt("CoinCollected");
        }
        set
        {
            PlayerPrefs.SetInt("CoinCollected", value);
        }
    }

    public static Environment Environment
    {
        get
        {
            // The stored int is cast back to the enum, so an unsaved key gives the enum's zero
            // value.
            return (Environment) PlayerPrefs.GetInt("Environment");
        }
        set
        {
            PlayerPrefs.SetInt("Environment", (int) value);
        }
    }

    /// <summary>
    /// ScreenName and LastSelectedScreen are kept only in memory, unlike the PlayerPrefs
    /// properties, and are lost when the app closes.
    /// </summary>
    public static ScreenType ScreenName
    {
        get
        {
            return meScreenName;
        }
        set
        {
            meScreenName = value;
        }
    }

    public static PrevScreen LastSelectedScreen
    {
        get
        {
            return meLastSelectedScreen;
        }
        set
        {
            meLastSelectedScreen = value;
        }
    }

    public static int Running_Mission1
    {
        get
        {
            return PlayerPrefs.GetInt("Running_Mission1");
        }
        set
        {
            PlayerPrefs.SetInt("Running_Mission1", value);
        }
    }

    public static int Running_Mission2
    {
        get
        {
            return PlayerPrefs.GetInt("Running_Mission2");
        }
        set
        {
            PlayerPrefs.SetInt("Running_Mission2", value);
        }
    }

    public static int Running_Mission3
    {
        get
        {
            return PlayerPrefs.GetInt("Running_Mission3");
        }
        set
        {
            PlayerPrefs.SetInt("Running_Mission3", value);
        }
    }

    public static int BoostCount
    {
        get
        {
            return PlayerPrefs.GetInt("BoostCount");
        }
        set
        {
            PlayerPrefs.SetInt("BoostCount", value);
        }
    }

    public static int MagnetCOunt
    {
        get
        {
            return PlayerPrefs.GetInt("MagnetCOunt");
        }
        set
        {
            PlayerPrefs.SetInt("MagnetCOunt", value);
        }
    }

    public static int CoinDoubler
    {
        get
        {
            return PlayerPrefs.GetInt("CoinDoubler");
        }
        set
        {
            PlayerPrefs.SetInt("CoinDoubler", value);
        }
    }

    /// <summary>
    /// Resets only per-run values. Saved values, Inverted, TotalRotaion, _GameOverCount,
    /// _TotalChkPoint and the crayon and path indexes keep their values.
    /// </summary>
    public static void OnGameRestart()
    {
        DataHadler.RemainingFuel = 1f;
        DataHadler.TruckHealth = 1f;
        DataHadler.TotalCoinCollectedPerGame = 0;
        DataHadler.GameOver = false;
        DataHadler.GamePause = false;
        DataHadler._TotalRotation = 0;
        DataHadler.Multiplier = 1;
        DataHadler.NextMultiplier = 0;
        DataHadler._Score = 0;
        DataHadler.PerfectLandingCount = 0;
        DataHadler._ReviveNo = 0;
    }
}
