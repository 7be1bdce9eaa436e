/*
 * Base class that GameManager extends. Mission is virtual and here only logs, so a subclass must
 * override it to check anything.
 */
using UnityEngine;

public class MissionHandler : MonoBehaviour 
{

	public void CheckForCurMission(int pMission)
	{
		if(PlayerPrefs.GetString("Mission"+pMission) == string.Empty)
		{
		}
	}
	
	public virtual void Mission(int rank,int pMission )
	{
		Debug.Log("write condition for checking missinon Condition.....");
	}
}
