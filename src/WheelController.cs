/*
 * Keeps a visible wheel matched to its WheelCollider each frame. It spins the wheel by the
 * collider's rpm and places it where a downward raycast finds ground, or at full suspension drop
 * when nothing is hit. It also moves _WheelSoccer to the same x and y while keeping its starting
 * z.
 */
using UnityEngine;

public class WheelController : MonoBehaviour 
{
	
	public  WheelCollider	_WheelCollider;
	public	Transform		_WheelSoccer;
	public	LayerMask		_Layer;
	private Transform		mTWheel;
	private float			mfInitialSoccerPosition;
	
	// Use this for initialization
	private void Start ()
    {
		mTWheel							=	transform;
		mfInitialSoccerPosition			=	_WheelSoccer.position.z;
	}
	
	// Update is called once per frame
	private void Update ()
    {
		WheelRotation();
	}
	
	
	// Function for rotation of wheels
	private void WheelRotation()
	{
		// rpm / 60 * 360 gives degrees per second: at 120 rpm that is 720, about 12 degrees in a
		// 1/60-second frame.
		mTWheel.Rotate( new Vector3(0,0,-_WheelCollider.rpm / 60 * 360 * Time.deltaTime));
	    RaycastHit mHit;
	    Vector3 mPosition;
	    if (Physics.Raycast(_WheelCollider.transform.position, -_WheelCollider.transform.up, out mHit, _WheelCollider.radius + _WheelCollider.suspensionDistance, _Layer.value))
	    {
	    	// The hit point is raised by one radius so the wheel rests on the surface rather than
	    	// sinking into it.
	    	mPosition = mHit.point + _WheelCollider.transform.up * _WheelCollider.radius;
	    }
	    else
	    {
		    mPosition = _WheelCollider.transform.position - _WheelCollider.transform.up * _WheelCollider.suspensionDistance;
	    }
		mTWheel.position			=	mPosition;
		_WheelSoccer.position		=	new Vector3(mPosition.x,mPosition.y,mfInitialSoccerPosition);
	}
}
