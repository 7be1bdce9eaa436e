/*
 * Scrolls a material's texture every frame. The x speed is the truck's speed divided by 1000 and
 * the y speed is fixed; x wraps to 0 at offsetcotoff and y wraps to 0 at 1.
 */
using UnityEngine;
// handling the offset of meter tecture
public class MeterOffsetManager : MonoBehaviour
{

    public static MeterOffsetManager instance;
    public float _fSpeedX;

    Transform mTruck;
    public float _fSpeedY;
	 float mfXoffset, mfYoffset;
	public Material _mMyMaterial;
	public float offsetcotoff;
	
	
	// intializing instance
	void Awake()
	 {
		instance=this; 
	 }
	void Start()
	{
        _mMyMaterial.mainTextureOffset= new Vector2(0, 0);
        mTruck = CarController._ScrCarController.mTruck;
    }  

	
	void Update()
	{	
        if (mTruck!=null)
        {
           // A speed of 20 gives 0.02 of offset per frame. With no truck, the last speed keeps
           // being used.
           _fSpeedX= mTruck.rigidbody.velocity.magnitude/1000;
        }
		mfXoffset+=_fSpeedX;
		mfYoffset+=_fSpeedY;
		_mMyMaterial.mainTextureOffset = new Vector2( mfXoffset,mfYoffset);
		if(mfXoffset>=offsetcotoff)
		{
			mfXoffset=0; 
		}
        if(mfYoffset>=1)
        {
            mfYoffset= 0;
        }
		
	}
	public void AssinTruckRef(Transform pTruck)
	{
		mTruck = pTruck;
	}
}
