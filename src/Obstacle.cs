/*
 * Records the world position and rotation of each assigned obstacle at start and can put them
 * back. Awake sizes the arrays so that Start can fill them. SetInitialPosition waits one frame,
 * then restores each pose and re-enables its renderer.
 */
using UnityEngine;
using System.Collections;
public class Obstacle : MonoBehaviour
{
	public Transform[] _Obstacles;

	private Vector3[] mVec3Position;
	private Vector3[] mVec3Rotation;
	private int miNoOfObstacles;

	// Use this for initialization
	void Awake () 
	{
		miNoOfObstacles = _Obstacles.Length;
		mVec3Position = new Vector3[miNoOfObstacles];
		mVec3Rotation = new Vector3[miNoOfObstacles];
	}

	void Start()
	{
		for (int iLoopIndex = 0; iLoopIndex < miNoOfObstacles; iLoopIndex++)
		{
			mVec3Position[iLoopIndex] = _Obstacles[iLoopIndex].position;
			mVec3Rotation[iLoopIndex] = _Obstacles[iLoopIndex].eulerAngles;
		}
	}

	IEnumerator SetInitialPosition()
	{
		yield return null;
		for (int iLoopIndex = 0; iLoopIndex < miNoOfObstacles; iLoopIndex++)
		{
			_Obstacles[iLoopIndex].position = mVec3Position[iLoopIndex];
			_Obstacles[iLoopIndex].eulerAngles = mVec3Rotation[iLoopIndex];
			_Obstacles[iLoopIndex].renderer.enabled = true;
		}
	}
}
