/*
 * Measures distance as the car's x position minus where it started, and shows the high-score popup
 * once when a high-score run passes the previous best. Awake sets the static mScrScoreHandler,
 * which ChkPointManager reads for the distance, before any Start runs.
 */
using UnityEngine;

public class ScoreHandler : MissionHandler 
{
	public		Transform	_Car;
	public		GUIText		_DistanceTravelText;
	
	private		float		mfStartPosition;
	private		float		mfPrevPosition;
	private		float		mfCheckPoint;
	public		float		mfDistanceTravel;
	private		bool		isChange;
	public static ScoreHandler mScrScoreHandler   =   null;
	
	
	private void Start()
	{
		// _Car is overwritten with this object's own transform, so any inspector value is
		// replaced.
		_Car									=	transform;
		mfStartPosition							=	_Car.position.x;
		mfPrevPosition							=	mfStartPosition;
	}
	
	private void Awake()
	{
		mScrScoreHandler                        =   this;             
	}
	
	private void Update()
	{
		DistanceCalculater();
		if(GameManager._gameManagerInstance._IsHIghScore && mfDistanceTravel > GameManager._gameManagerInstance._PreviousBest)
		{
			// isChange latches, so the popup loads only once for this instance.
			if(!isChange)
			{
				isChange = true;
				GameManager._gameManagerInstance._popUpScreen.LoadScreen("HighstScorePopUp");
			}
		}
	}
	
	private void DistanceCalculater()
	{
		// Distance updates only while the car is at or ahead of its furthest x, so backing up
		// keeps the best distance: start at 0, reach 50, roll back to 40, and it stays 50.
		if(mfPrevPosition <= _Car.position.x)
		{
			mfDistanceTravel								=	_Car.position.x - mfStartPosition;
			mfPrevPosition									=	_Car.position.x;
		}
	}
	
	/// <summary>
	/// Maps each car type to seconds; a type not listed returns 0.
	/// </summary>
	private float TimeForMinToMax ( CarType peSelectedCar )
	{
		float mfTime	=	0.0f;
		switch (peSelectedCar)
		{
			case CarType.RedMonster:
				mfTime	=	60.0f;
				break;
			case CarType.YellowMonster:
				mfTime	=	55.0f;
				break;
			case CarType.GreenMonster:
				mfTime	=	50.0f;
				break;
			case CarType.BlueMonster:
				mfTime	=	40.0f;
				break;
			case CarType.BlueMonster1:
				mfTime	=	30.0f;
				break;
			case CarType.BlueMonster2:
				mfTime	=	20.0f;
				break;
		}
		return mfTime;
	}

	#region Properties
	public float DistanceTravel
    {
        get
        {
            return mfDistanceTravel;
        }
    }
	
	public static ScoreHandler Instance
    {
        get
        {
            return mScrScoreHandler;
        }
        set
        {
            if (mScrScoreHandler == null)
            {
                mScrScoreHandler = value;
            }
        }
    }
	#endregion
	
	/// <summary>
	/// mfDistanceTravel is not cleared here; the next Update recomputes it from the new start,
	/// giving 0 if the car has not moved.
	/// </summary>
	public void ResetScore()
    {
        mfStartPosition = _Car.position.x;
        mfPrevPosition = mfStartPosition;
    }
}
