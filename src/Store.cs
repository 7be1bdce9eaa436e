using UnityEngine;


/// <summary>
/// This Class Contain  Store related details
/// </summary>
[ System.Serializable]
public class  Store
{
    /// <summary>
    /// This is added to TotalCoinCollected when its store entry's consumable purchase succeeds.
    /// </summary>
    public int _CoinValue;
    public float _PurchaseCost;
}
