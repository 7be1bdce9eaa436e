using UnityEngine;

/// <summary>
/// One truck of CarManager: its prefab and picture, whether it is bought, its price, and its fuel
/// and damage-resistance levels with their upgrade counts and unit costs.
/// </summary>
[System.Serializable]
public class Car
{
    public GameObject _CarBody;
    public Texture2D _CarTexture;
    public bool _IsAvailable;
    public int _UnlockCost;
    public int _FuelCapacity;
    public int _FuelCapacityUpgrade;
    public int _FuelUpgradeCost;
    public int _DamageResistance;
    public int _DamageResistanceUpgrade;
    public int _DamageResistanceUpgradeCost;
}
