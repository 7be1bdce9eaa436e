/*
 * Pulses the object's scale between its starting size and twice that size, moving speed units per
 * frame; once a target is reached, the next frame switches to the other target. For a starting
 * scale of 1 on each axis and a speed of 0.1, each leg takes 18 frames.
 */
using UnityEngine;
public class ScaleUpDwon : MonoBehaviour {


   public float speed;
    Vector3 mdefaultScale;
    Vector3 mTargetScale;
    Vector3 mTempScale;

	// Use this for initialization
	void Start () {
        
        mdefaultScale = transform.localScale;

        mTargetScale = mdefaultScale*2;
        mTempScale = mTargetScale;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(transform.localScale!=mTempScale)
        {
            transform.localScale = Vector3.MoveTowards(transform.localScale,mTempScale, speed);
        }
        else if(transform.localScale == mTargetScale)
        {
            mTempScale = mdefaultScale;
        }
        else if (transform.localScale == mdefaultScale)
        {
            mTempScale = mTargetScale;
        }
	
	}
}
