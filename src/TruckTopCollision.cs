/*
 * Ends the run when the truck's top is hit or its health reaches zero. A trigger on the top sets
 * TruckHealth to 0. Update then either lets CarController's ApplyGameOver decide or freezes the
 * truck directly, and finally shows the crashed popup.
 */
using UnityEngine;
using System.Collections;

public class TruckTopCollision : MonoBehaviour 
{
	private bool CanBeCollide = true;
	private void OnTriggerEnter()
	{		
		// CanBeCollide turns false so repeated trigger contacts in the same hit act only once.
		if (CanBeCollide)
		{
			CanBeCollide = false;
			if (!DataHadler.GameOver)
			{
				DataHadler.TruckHealth = 0;
			}
		}
	}
	
	IEnumerator WaitForCollision()
	{
		yield return new WaitForSeconds(1.0f);
		CanBeCollide = true;
	}
	
	private void Update()
	{
		if (!DataHadler.GameOver  && DataHadler.TruckHealth <= 0)
		{
			// Right after a top hit CanBeCollide is false, so that path skips ApplyGameOver and
			// freezes the truck at once.
			if (CanBeCollide)
			{	
				if (CarController._ScrCarController.ApplyGameOver())
				{
					DataHadler.GameOver	=	true;
					StartCoroutine(CallGameOver(0.0f));;
				}
			}
			else 
			{
				CarController._ScrCarController.mTruck.rigidbody.velocity = 	Vector3.zero;
				CarController._ScrCarController.mTruck.rigidbody.isKinematic = true;
				DataHadler.GameOver	=	true;
				StartCoroutine(CallGameOver(0.0f));
			}
			CanBeCollide = true;
		}
	}
	
	IEnumerator CallGameOver ( float time )
	{
		yield return new WaitForSeconds(time);
		GameManager._gameManagerInstance.GenerateGameOverCar();
		GameManager._gameManagerInstance._otherScreenManager.LoadScreen("CrashedPopup");
	}
}
