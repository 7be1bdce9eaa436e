using UnityEngine;

public class WheelRotaion : MonoBehaviour 
{
	private bool	mbrotateWindFan;
	private float	mfSpeed;
	
	
	// Use this for initialization
	void Start () 
	{
		// With int arguments the maximum is exclusive, so the speed is 30 to 39 degrees per
		// second.
		mfSpeed				=	Random.Range(30,40);
		mbrotateWindFan		=	false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (mbrotateWindFan)
		{
			transform.Rotate(Vector3.forward * Time.deltaTime * mfSpeed);
		}
	}
	
	/// <summary>
	/// The fan spins only while some camera can see it.
	/// </summary>
	void OnBecameVisible() 
	{
    	mbrotateWindFan = true;
	}

	void OnBecameInvisible() 
	{
    	mbrotateWindFan = false;
	}
	
}
