using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trucks of the game, held by GameManager. Availability is kept under "_IsTruckUnlock" + index,
/// the key GameManager.SetCarUnLock writes, and the upgrade levels under "Car" + index + field.
/// </summary>
[System.Serializable]
public class CarManager
{
    public List<Car> _Cars;

    /// <summary>
    /// Reads each car's saved availability and upgrade levels. A key not saved yet (first launch)
    /// is saved first with the scene's value.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < _Cars.Count; i++)
        {
            Car car = _Cars[i];
            car._IsAvailable = LoadValue("_IsTruckUnlock" + i, car._IsAvailable ? 1 : 0) == 1;
            car._FuelCapacity = LoadValue("Car" + i + "_FuelCapacity", car._FuelCapacity);
            car._FuelCapacityUpgrade = LoadValue("Car" + i + "_FuelCapacityUpgrade", car._FuelCapacityUpgrade);
            car._DamageResistance = LoadValue("Car" + i + "_DamageResistance", car._DamageResistance);
            car._DamageResistanceUpgrade = LoadValue("Car" + i + "_DamageResistanceUpgrade", car._DamageResistanceUpgrade);
        }
    }

    /// <summary>
    /// Saves each car's availability and upgrade levels.
    /// </summary>
    public void UpdateDataInSystem()
    {
        for (int i = 0; i < _Cars.Count; i++)
        {
            Car car = _Cars[i];
            PlayerPrefs.SetInt("_IsTruckUnlock" + i, car._IsAvailable ? 1 : 0);
            PlayerPrefs.SetInt("Car" + i + "_FuelCapacity", car._FuelCapacity);
            PlayerPrefs.SetInt("Car" + i + "_FuelCapacityUpgrade", car._FuelCapacityUpgrade);
            PlayerPrefs.SetInt("Car" + i + "_DamageResistance", car._DamageResistance);
            PlayerPrefs.SetInt("Car" + i + "_DamageResistanceUpgrade", car._DamageResistanceUpgrade);
        }
    }

    private int LoadValue(string pstrKey, int piSceneValue)
    {
        if (!PlayerPrefs.HasKey(pstrKey))
        {
            PlayerPrefs.SetInt(pstrKey, piSceneValue);
        }
        return PlayerPrefs.GetInt(pstrKey);
    }
}
