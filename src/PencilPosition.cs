using UnityEngine;
public class PencilPosition : MonoBehaviour
{
    public Transform _RayCastObject;
    public Transform _Mask;
    public Camera _PathCamera;

    Vector3 mv3WorldToScreenPoint;
    Vector3 mv3ScreenToWorldPoint;

    Vector3 temp;
    Vector3 temp2;
    // Use this for initialization
    void Start () 
    {
	
	}

	// Update is called once per frame
	void LateUpdate () 
    {
        // Keeps the target's screen depth and height but pins screen x to 90% of the width before
        // mapping back to world space.
        mv3WorldToScreenPoint = _PathCamera.WorldToScreenPoint(_RayCastObject.position);
        mv3WorldToScreenPoint.x = (0.9f) * Screen.width;
        

        //wWorld position of x screen position

        mv3ScreenToWorldPoint = _PathCamera.ScreenToWorldPoint(mv3WorldToScreenPoint);
     
        RaycastHit hit;

        // The cast goes straight down from height 30 at z 1.25. Only hits tagged Path move
        // anything.
        if (Physics.Raycast(new Vector3(mv3ScreenToWorldPoint.x, 30, 1.25f), -Vector3.up, out hit))
        {
            if(hit.collider.tag == "Path")
            {
                temp = hit.point;
                // The pencil sits one unit in front of the mask on z and 0.25 below the hit.
                temp.z = _Mask.position.z - 1;
                temp.y = temp.y - 0.25f;

                temp2 = hit.point;
                // The mask is shifted right of the hit by half its x scale.
                temp2.x = temp2.x + _Mask.localScale.x/2;
                temp2.z = _Mask.position.z;

                transform.position = temp;
                _Mask.position = temp2;
            }
        }
	}
}
