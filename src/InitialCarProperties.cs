/*
 * Stores each car's upgrade values and its unlock and equip status in PlayerPrefs. Each key is a
 * prefix followed by the CarType name. On first launch, Awake copies the inspector values for six
 * car types into those keys and marks only RedMonster as "On". The static accessors can then be
 * called without an instance. SelectedCar persists the chosen car as an int, while CarOnScreen is
 * held only in memory.
 */
using UnityEngine;
/// <summary>
/// Thia Class  Contains the properties of the cars .
/// </summary>
[System.Serializable]
public class CarProperties
{
    public string _CarName;
    public int _CurFuelCapacity;
    public int _CurBoost;
    public int _CurDamageResistance;
    public int _CurScoreMultiplier;
}
public class InitialCarProperties : MonoBehaviour {


    /// <summary>
    /// Must hold at least six entries, ordered like CarType values 0 to 5, because Awake indexes it
    /// with the loop counter.
    /// </summary>
    public CarProperties[] _CarProperties;
    static CarType eCarOnScreen;

    /// <summary>
    /// This function Set the default car Properties on first launch
    /// </summary>
    private void Awake()
    {
        // Runs only while "NFL" has not been set; storing "LAUNCHED" first makes the block run
        // once.
        if (PlayerPrefs.GetString("NFL") == System.String.Empty)
        {
            PlayerPrefs.SetString("NFL", "LAUNCHED");
            // (CarType)i maps 0 to 5 onto car types, and the same i picks the matching inspector
            // entry.
            for (int i = 0; i < 6; ++i)
            {
                SetCurFuelCapacity((CarType)i, _CarProperties[i]._CurFuelCapacity);
                SetCurDamageResistance((CarType)i, _CarProperties[i]._CurDamageResistance);
                SetCurBoostCapacity((CarType)i, _CarProperties[i]._CurBoost);
                SetCurScoreMultiplier((CarType)i, _CarProperties[i]._CurScoreMultiplier);
            }
            SetCurCarStatus(CarType.RedMonster, "On");
            SetCurCarStatus(CarType.YellowMonster, "Off");
            SetCurCarStatus(CarType.GreenMonster, "Off");
            SetCurCarStatus(CarType.BlueMonster, "Off");
            SetCurCarStatus(CarType.BlueMonster1, "Off");
            SetCurCarStatus(CarType.BlueMonster2, "Off");
        }
    }
    public static void SetCurFuelCapacity(CarType pecarType, int pfval)
    {
        // The enum is joined as its name; for example, RedMonster gives
        // "CurFuelCapacityRedMonster".
        PlayerPrefs.SetInt("CurFuelCapacity" + pecarType, pfval);
    }

    public static int GetCurFuelCapacity(CarType pecarType)
    {
        return PlayerPrefs.GetInt("CurFuelCapacity" + pecarType);
    }

    public static void SetCurDamageResistance(CarType pecarType, int pfval)
    {
        PlayerPrefs.SetInt("CurDamageResistance" + pecarType, pfval);
    }
    public static int GetCurDamageResistance(CarType pecarType)
    {
        return PlayerPrefs.GetInt("CurDamageResistance" + pecarType);
    }

    public static void SetCurBoostCapacity(CarType pecarType, int pfval)
    {
        PlayerPrefs.SetInt("CurBoostCapacity" + pecarType, pfval);
    }
    public static int GetCurBoostCapacity(CarType pecarType)
    {
        return PlayerPrefs.GetInt("CurBoostCapacity" + pecarType);
    }

    public static void SetCurScoreMultiplier(CarType pecarType, int pfval)
    {
        PlayerPrefs.SetInt("CurScoreMultiplier" + pecarType, pfval);
    }
    public static int GetCurScoreMultiplier(CarType pecarType)
    {
        return PlayerPrefs.GetInt("CurScoreMultiplier" + pecarType);
    }

    public static void SetCurCarStatus(CarType pecarType, string pstrStatus)
    {
        PlayerPrefs.SetString("CurCarStatus" + pecarType, pstrStatus);
    }
    public static string GetCurCarStatus(CarType pecarType)
    {
        // Returns the "On" or "Off" written in Awake, or what later code set.
        return PlayerPrefs.GetString("CurCarStatus" + pecarType);
    }

    public static void SetCarEquipStatus(CarType pecarType, string pstrStatus)
    {
        PlayerPrefs.SetString("CarEquipStatus" + pecarType, pstrStatus);
    }
    /// <summary>
    /// Awake never writes this key, so the value stays at the PlayerPrefs default until
    /// SetCarEquipStatus runs.
    /// </summary>
    public static string GetCarEquipStatus(CarType pecarType)
    {
        return PlayerPrefs.GetString("CarEquipStatus" + pecarType);
    }
    #region Properties
    public static CarType CarOnScreen
    {
        set { eCarOnScreen = value; }
        get { return eCarOnScreen; }
    }
    public static CarType SelectedCar
    {
        set
        {
            PlayerPrefs.SetInt("SelectedCar", (int)value);
        }
        get
        {
            // An unset key reads as 0, cast to CarType.
            return (CarType)PlayerPrefs.GetInt("SelectedCar");
        }
    }
    #endregion
}
