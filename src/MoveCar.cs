/*
 * Drives the car forward every frame. If its x velocity is zero or negative, it is set to (2, 5,
 * 0), and the wheel collider always gets a motor torque of 200 with zero steering.
 */
using UnityEngine;

public class MoveCar : MonoBehaviour 
{
	public		WheelCollider	_WheelCollider;
	private		Rigidbody		mRigidbody;
	
	public          Transform       _FLeftWheel;
	public          Transform       _FRightWheel;
	private         float           mfCurrentSpeed       =  0.0f;
	public	float	_MaxForwardSpeed	=	100.0f;
	public	float	_MaxReverseSpeed	=	50.0f;
	public	float	_MaxAngularVelocity	=	2.0f;
	public	float	_MaxTorque			=	20.0f;

	// Use this for initialization
	void Start ()
    {
		// CarMovement reads mRigidbody, so it must be cached before the first call.
		mRigidbody		=		rigidbody;
        CarMovement();
	}
	
	// Update is called once per frame
	void Update ()
    {
        CarMovement();
	}
	
    private void CarMovement()
    {
        if (mRigidbody.velocity.x <= 0)
        {
            mRigidbody.velocity = (new Vector3(2, 5, 0));
        }

        _WheelCollider.motorTorque = 200;
        _WheelCollider.steerAngle = 0;
    }
}
