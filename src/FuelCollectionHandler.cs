/*
 * Pulls a fuel pickup toward the shared static _Truck once it is within 8 units, at a fixed 100
 * units per second after a 0.15-second start delay. Within 2 units it adds 0.1 to RemainingFuel,
 * capped at 1.0, hides the pickup and plays the collection sound. Unlike the coin handler, it does
 * not check GameOver and raises no counter.
 */
using UnityEngine;

public class FuelCollectionHandler : MissionHandler 
{
	public static	Transform	_Truck;
	private			Transform	mCollider;
	private			float		mfTime;
	public			bool 		moveCollider;
	public			bool 		mbEnable;
	
	private			Vector3		mdefaultScale;
	private			Vector3		mTargetScale;
	private			Vector3		mTempScale;
	
	private			float		mfDistanceBetweenCarAndFuel;
	
	private			float		mfSpeed             =   100.0f;
	
	private			float		mfdelay               =   0.15f;
	private void Awake()
	{
		mdefaultScale			=	transform.localScale;
		mTargetScale			=	1.5f * mdefaultScale;
		mCollider				=	gameObject.transform;
		mTempScale				=	mTargetScale;
		moveCollider			=	true;
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Screen.height	>	640  && mbEnable)
		{
			// The scale moves 0.001 per frame until it exactly equals the target; only then does
			// the target switch between the default and 1.5 times it.
			if ( transform.localScale != mTempScale)
			{
			    transform.localScale = Vector3.MoveTowards(transform.localScale,mTempScale,0.001f);
			}
            else
            {
                if( transform.localScale == mTargetScale )
                {
                    mTempScale = mdefaultScale;
                }
                else if( transform.localScale == mdefaultScale )
                {
                    mTempScale = mTargetScale;
                }
            }
		}

		if (moveCollider)
		{
	        // mfTime only grows, so this wait happens once after the pickup appears.
	        if (mfTime < mfdelay)
	        {
	            mfTime += Time.deltaTime;
	            return;
	        }
			mfDistanceBetweenCarAndFuel											=	Vector3.Distance(mCollider.position,_Truck.position);
			if (mfDistanceBetweenCarAndFuel < 8)
			{
				if (mCollider.gameObject.layer	!=	0)
				{
					mCollider.gameObject.layer=	0;
				}
                mCollider.position										=	Vector3.MoveTowards( mCollider.position,_Truck.position,mfSpeed *  Time.deltaTime);
			}
			if (mfDistanceBetweenCarAndFuel <= 2)
			{
				// At RemainingFuel 0.95 this gives 1.05, which the next line caps to 1.0. Setting
				// moveCollider to false stops this pickup from refilling again.
				DataHadler.RemainingFuel += 0.1f;
                if( DataHadler.RemainingFuel >= 1.0f )
                    DataHadler.RemainingFuel = 1.0f;
                moveCollider =  false;
                mCollider.gameObject.layer		=	LayerMask.NameToLayer("hide");
				AudioManager.instance.CoinCollectionSound();
			}
		}
	}
	
}
