/*
 * Sorts the direct children of a path segment into physics bodies, power-ups and plain colliders,
 * and records where each one started so the segment can be reset when reused. Reset_Obstacles runs
 * two coroutines together, and each restores one item per frame. The power-up methods move every
 * power-up to a given layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Obstacles_Handler:MonoBehaviour
{
	private List<Transform> mRigidBody = new List<Transform>();
	private List<Transform> mCollider = new List<Transform>();
	public List<Transform> mPowerUp = new List<Transform>();

	/// <summary>
	/// Matches mRigidBody by index, in the same way that mColliderPosition matches mCollider.
	/// </summary>
	private List<Vector3> mPosition = new List<Vector3>();
	private List<Vector3> mRotation = new List<Vector3>();
	private List<Vector3> mColliderPosition = new List<Vector3>();


    void Start()
    {
        GetInitialProperty();
    }

    void GetInitialProperty()
	{
		foreach (Transform Obstacles in transform)
		{
			// A child with a rigidbody counts as a body even when it is tagged as a power-up,
			// because this test comes first.
			if(Obstacles.rigidbody)
			{
				mRigidBody.Add(Obstacles);
				mPosition.Add(Obstacles.localPosition);
				mRotation.Add(Obstacles.eulerAngles);
			}
			else if(Obstacles.tag == "Magnet"||Obstacles.tag == "Shield"||Obstacles.tag == "CoinDoubler")
			{
				mPowerUp.Add(Obstacles);
			}
			else
			{
				mCollider.Add(Obstacles);
				mColliderPosition.Add(Obstacles.localPosition);
			}
		}
	}

	/// <summary>
	/// Puts each plain collider back on layer 12 at its start position and sets moveCollider on
	/// coin and fuel pickups, one collider per frame.
	/// </summary>
	IEnumerator ResetColliders()
	{
		for (int i = 0; i< mCollider.Count; i++)
		{
			mCollider[i].gameObject.layer = 12;
			mCollider[i].localPosition = mColliderPosition[i];

			if(mCollider[i].gameObject.CompareTag("Coin"))
			{
				mCollider[i].GetComponent<CoinCollectionHandler>().moveCollider = true;
			}

			if(mCollider[i].gameObject.CompareTag("Fuel1"))
			{
				mCollider[i].GetComponent<FuelCollectionHandler>().moveCollider = true;
			}
			yield return null;
		}
	}

	IEnumerator ResetRigidBodies()
	{
		for (int i = 0; i< mRigidBody.Count; i++)
		{
			// Made kinematic first, so the physics step does not move the body while its pose is
			// being restored.
			mRigidBody[i].rigidbody.isKinematic = true;
			mRigidBody[i].localPosition = mPosition[i];
			mRigidBody[i].eulerAngles = mRotation[i];
			yield return null;
		}
	}

	public void Reset_Obstacles()
	{
		// Puts the segment's obstacles, coins and fuel back where they started, over the next frames.
		StartCoroutine(ResetColliders());
		StartCoroutine(ResetRigidBodies());
	}

	public void DesablePowerUp()
	{
		for (int i =0; i<mPowerUp.Count; i++)
		{
			mPowerUp[i].gameObject.layer = 17;
		}
	}
	public void EablePowerUp()
	{
		for (int i =0; i<mPowerUp.Count; i++)
		{
			mPowerUp[i].gameObject.layer = 12;
		}
	}
    public void EnableInput()
    {
        for (int i = 0; i < mPowerUp.Count; i++)
        {
            mPowerUp[i].gameObject.layer = 0;
        }
    }
}
