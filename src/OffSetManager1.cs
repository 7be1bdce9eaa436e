/*
 * Scrolls a material's texture offset by a fixed step each frame, not scaled by frame time.
 */
using UnityEngine;

public class OffSetManager1 : MonoBehaviour {

    public float _fSpeedX;
    public float _fSpeedY;
    float mfXoffset;
    float mfYoffset;

    public Material _mMyMaterial;
	// Use this for initialization
	void Start () 
    {
        _mMyMaterial.mainTextureOffset = new Vector2(0,0);
	}
	
	// Update is called once per frame
	void Update () {


        mfXoffset+=_fSpeedX;

        mfYoffset+=_fSpeedY;

        // The offset is applied before the wrap, so with a speed of 0.3 the values shown are 0.3,
        // 0.6, 0.9 and 1.2, and then 0.3 again.
        _mMyMaterial.mainTextureOffset = new Vector2(mfXoffset, mfYoffset);


        if(mfXoffset>=1)
        {
            mfXoffset = 0;
        }

        if (mfYoffset >= 1)
        {
            mfYoffset = 0;
        }
	}
}
