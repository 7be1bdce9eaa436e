// Stand-in for the phone's native services (ads, in-app billing, game center, analytics, rating,
// quit). It only prints each request; billing answers "false" (unpaid) unless a test sets
// _BillingPaid.
using UnityEngine;

namespace GameCenter
{
}

public enum eEXTERNAL_REQ_TYPE
{
    Send_Score,
    StopLoadingScreen,
    InAppConsumable,
    Send_Flurry,
    InAppNonConsumable,
    RateApplication,
    Send_Achievement,
    Show_FullScreen_Ads,
    Show_Banner_Bottom_Ads,
    Hide_Banner_Ads,
    Show_Score,
    Show_Achievement,
    ApplicationQuit
}

public class ExternalInterfaceHandler : MonoBehaviour
{
    public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

    /// <summary>
    /// Set by a test only: billing requests then answer "true" (paid).
    /// </summary>
    public static bool _BillingPaid = false;
    private static ExternalInterfaceHandler mInstance = null;

    #region Properties
    /// <summary>
    /// The scene's object, set in its Awake.
    /// </summary>
    public static ExternalInterfaceHandler Instance
    {
        get
        {
            return mInstance;
        }
    }
    #endregion

    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// Prints the request. Billing answers the callback "false" (or "true" with _BillingPaid), other
    /// requests do not call back.
    /// </summary>
    public void SendRequest(eEXTERNAL_REQ_TYPE peType, string pstrId = "", ReceivedCallBack pCallBack = null)
    {
        Debug.Log(("request: " + peType + " " + pstrId).TrimEnd());
        if (pCallBack == null)
        {
            return;
        }
        if (peType == eEXTERNAL_REQ_TYPE.InAppConsumable || peType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
        {
            pCallBack(peType, pstrId, _BillingPaid ? "true" : "false");
        }
    }
}
