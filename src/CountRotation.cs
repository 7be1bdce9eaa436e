/*
 * Counts full flips of the car while it is airborne. Each frame, RotationCounter adds the signed
 * angle between the car's right axis now and last frame, flattened onto the XY plane. Once the
 * running total reaches a whole turn, the matching counters are raised and 360 is taken back out,
 * so the same flip is not counted twice. A negative turn counts as a right rotation and a positive
 * one as a left rotation, each feeding its own mission.
 */
using UnityEngine;

public class CountRotation : MissionHandler 
{
	public     GameObject        _flipCountObj;
	/// <summary>
	/// Signed degrees accumulated since SetInitialValue; each counted flip moves it 360 back toward
	/// zero.
	/// </summary>
	private    float             totalRotation;
	private    Vector3           lastPoint;
	private    CarController     mScrCarController;
	private    int               miLeftRotation;
	private    int               miRightRotation;
	private    TextMesh          mFlipCountText;
	private    int 				  miMission2	   =   1;
	private    int 				  miMission3	   =   2;
	
	private static CountRotation mScrCountRotation      =   null;
	
	private void Awake()
	{
	}
	
	private void Start()
	{
		mScrCarController   			=     CarController.Inctance;
		// Zeroing z keeps the angle measured in the XY plane, so turning about other axes does not
		// add to the total.
		lastPoint           			=     transform.TransformDirection(Vector3.right);
		lastPoint.z         			=     0;
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (!mScrCarController.IsGrounded)
        {
            RotationCounter();
            // With totalRotation at -370, nrOfRotations is -1 because integer division truncates
            // toward zero. The total becomes -10 and one right rotation is recorded.
            if (nrOfRotations == -1)
            {
				DataHadler.TotalRotaion++;
				DataHadler._TotalRotation++;
                miRightRotation++;
                MissionData.RightRotationCoount++;
                totalRotation   =   360 + totalRotation;
				CheckForCurMission(miMission2);
            }
            else if (nrOfRotations == 1)
            {
				DataHadler.TotalRotaion++;
				DataHadler._TotalRotation++;
                MissionData.LeftRotationCount++;
                miLeftRotation++;
                totalRotation   =   totalRotation - 360;
				CheckForCurMission(miMission3);
            }
        }
	}
	
	private void RotationCounter()
	{
		Vector3     Point   =   transform.TransformDirection(Vector3.right);
		Point.z             =   0;
		// Vector3.Angle is unsigned (0 to 180), so the sign of the cross product's z supplies the
		// direction.
		float       fAngle  =   Vector3.Angle(lastPoint,Point);
		if(Vector3.Cross(lastPoint,Point).z <  0)
		{
			fAngle         *=   -1;
		}
		totalRotation       +=  fAngle;
		lastPoint           =   Point;
	}
	
	/// <summary>
	/// Resets the angle baseline and the total; calling it when a run restarts keeps leftover
	/// rotation from counting.
	/// </summary>
	public void SetInitialValue()
    {
        lastPoint           =     transform.TransformDirection(Vector3.right);
        lastPoint.z         =     0;
        totalRotation       =     0;
		DataHadler.TotalRotaion =	0;
    }
	
	#region Properties
	public int nrOfRotations
    {
        get
        {
            return ((int)totalRotation / 360);
        }
    }
	
	public static CountRotation Instance
    {
        get
        {
            return mScrCountRotation;
        }
        set
        {
            // The setter keeps the first value assigned and ignores later ones.
            if (mScrCountRotation == null)
            {
                mScrCountRotation = value;
            }
        }
    }
	
	 public override void Mission(int rank, int pMission)
    {
      
       
    }
	#endregion 
}
