/*
 * Pulls a coin toward the truck and counts it as collected. After a short start delay it measures
 * the distance to the shared static _Truck. Within 8 units it moves the coin toward the truck, and
 * within 2 units it hides the coin and plays a sound. A trigger hit can also collect the coin
 * directly. The layer doubles as state: nonzero means not yet counted, 0 means counted, and "hide"
 * means collected.
 */
using UnityEngine;

public class CoinCollectionHandler : MissionHandler 
{
	/// <summary>
	/// Static, so one assignment serves every coin; it must be set before any coin's Update gets
	/// past the delay.
	/// </summary>
	public static	Transform	_Truck;
	private			Transform	mCollider;
	private			float		mfTime;
	public			bool 		moveCollider;
	public			bool 		mbEnable;
	
	private			Vector3		mdefaultScale;
	private			Vector3		mTargetScale;
	private			Vector3		mTempScale;
	
	private			float		mfScreenHeight;
	private			float		mfDistanceBetweenCarAndCoin;
	
	private			float		mfSpeed             =   20.0f;
	
	private			float		mfdelay               =   0.15f;
	
	
	private void Awake()
	{
		mdefaultScale			=	transform.localScale;
		mTargetScale			=	1.5f * mdefaultScale;
		mCollider				=	gameObject.transform;
		mTempScale				=	mTargetScale;
		moveCollider			=	true;
	}

	private void Start() 
	{
		mfScreenHeight	=	Screen.height;	
	}
	
	private void Update()
	{
		// Pulsing runs only on screens taller than 640 pixels and only when mbEnable is set. The
		// scale steps 0.001 per frame between the default and 1.5 times it, and turns around only
		// when it lands exactly on either end.
		if (mfScreenHeight	>	640f  && mbEnable)
		{
			if( transform.localScale.Equals(mTargetScale) )
			{
				mTempScale = mdefaultScale;
			}
			else if( transform.localScale.Equals(mdefaultScale) )
			{
				mTempScale = mTargetScale;
			}
			transform.localScale							=	Vector3.MoveTowards(transform.localScale,mTempScale,0.001f);
		}
		if (!DataHadler.GameOver && moveCollider)
		{
	        // mfTime is only ever increased, so the 0.15-second wait happens once after the coin
	        // appears.
	        if (mfTime < mfdelay)
	        {
	            mfTime += Time.deltaTime;
	            return;
	        }
			mfDistanceBetweenCarAndCoin					=	Vector3.Distance(mCollider.position,_Truck.position);
			if (mfDistanceBetweenCarAndCoin <= 8.0f)
			{
				if (mCollider.gameObject.layer	!=	0)
				{
					mCollider.gameObject.layer	=	0;
					DataHadler.TotalCoinCollectedPerGame++;
				}
				// Speed follows the truck so the coin can catch it: at a truck speed of 30 the
				// coin moves 40 units per second.
				mfSpeed                                 =   _Truck.rigidbody.velocity.magnitude + 10;
				mCollider.position						=	Vector3.MoveTowards(mCollider.position,_Truck.position,mfSpeed *  Time.deltaTime);
			}
			if (mfDistanceBetweenCarAndCoin <= 2.0f)
			{
				moveCollider								=	false;
				mCollider.gameObject.layer					=	LayerMask.NameToLayer("hide");
				AudioManager.instance.CoinCollectionSound();
			}
		}
	}
	
	private void OnTriggerEnter( Collider Other )
	{
		// A coin the distance check already counted (layer 0 or "hide") is not counted again.
		if (mCollider.gameObject.layer == 0 || mCollider.gameObject.layer == LayerMask.NameToLayer("hide"))
		{
			return;
		}
		moveCollider										=	false;
		mCollider.gameObject.layer							=	LayerMask.NameToLayer("hide");
		AudioManager.instance.CoinCollectionSound();
		DataHadler.TotalCoinCollectedPerGame++;
	}
	
}
