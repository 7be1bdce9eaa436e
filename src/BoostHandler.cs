using UnityEngine;

/// <summary>
/// The manual boost: each CarController.AddManualBoost push keeps it going; EndBoost, or 0.2 s
/// without a push, ends it and the truck returns to its normal maximum speed.
/// </summary>
public class BoostHandler : MonoBehaviour
{
	private static BoostHandler mScrBoostHandler = null;
	private float mfLastPushTime = -1f;

	private void Awake()
	{
		mScrBoostHandler = this;
	}

	public void Push()
	{
		mfLastPushTime = Time.time;
	}

	public void EndBoost()
	{
		mfLastPushTime = -1f;
	}

	#region Properties
	public bool IsBoosting
	{
		get
		{
			return mfLastPushTime >= 0f && Time.time - mfLastPushTime < 0.2f;
		}
	}

	public static BoostHandler Instance
	{
		get
		{
			return mScrBoostHandler;
		}
	}
	#endregion
}
