/*
 * Tracks distance-based checkpoints. Each frame it compares ScoreHandler's distance with the
 * current checkpoint, raises the multiplier, and pushes the next checkpoint further out. On
 * GameStart it restores the starting values.
 */
using UnityEngine;

public class ChkPointManager : MonoBehaviour 
{
	
	private void Start()
	{
		// The inspector values are copied here so GameStart can restore them after a run has moved
		// the checkpoints forward.
		miCurrentChkPoint	=	_CurrentChkPoint;
		miPrevChkPoint		=	_PrevChkPoint;
		EventManager.GameStart	+=	GameStart;
		EventManager.Home		+=	Home;
		_PrevChkPoint = _CurrentChkPoint;
		DataHadler.NextMultiplier = _CurrentChkPoint;
	}
	
	private void Update()
	{
		if (ScoreHandler.mScrScoreHandler.mfDistanceTravel >= _CurrentChkPoint)
		{
			DataHadler._TotalChkPoint++;
			DataHadler.Multiplier++;
			_PrevChkPoint = _CurrentChkPoint;
			// Spacing grows with the multiplier: at checkpoint 1000 with Multiplier raised from 1
			// to 2, the next checkpoint is 1000 + 2 * 1000 = 3000.
			_CurrentChkPoint += DataHadler.Multiplier * 1000;
			DataHadler.NextMultiplier = _CurrentChkPoint;
			// ScoreIncreaser refreshes the HUD multiplier; NextMultiplier shows the next checkpoint.
			GameManager._gameManagerInstance._otherScreenManager.LoadScreen("ScoreIncreaser");
			GameManager._gameManagerInstance._popUpScreen.LoadScreen("NextMultiplier");
		}
	}
	
	private void GameStart ()
	{
		ScoreHandler.mScrScoreHandler.mfDistanceTravel	=	0f;
		_CurrentChkPoint					  			=	miCurrentChkPoint;
		DataHadler.NextMultiplier						=	miCurrentChkPoint;
		_PrevChkPoint									=	miPrevChkPoint;
		enabled											=	true;
	}
	
	private void Home ()
	{
		EventManager.GameStart	-=	GameStart;	
	}
	
	public int	_CurrentChkPoint;
	public int 	miCurrentChkPoint;
	public int 	miPrevChkPoint;
	public int	_PrevChkPoint;
}
