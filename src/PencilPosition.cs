/*
 * Each frame, after other objects have moved, places this object on the path surface at 90 percent
 * of the screen width and moves a mask next to it.
 */
using UnityEngine;
public class PencilPosition : MonoBehaviour
{
    public Transform _RayCastObject;
    public Transform _Mask;
    public Camera _PathCamera;

    Vector3 mv3WorldToScreenPoint;
    Vector3 mv3ScreenToWorldPoint;

    Vector3 mv3PencilPosition;
    Vector3 mv3MaskPosition;
    // Use this for initialization
    void Start () 
    {
	
	}

	// Update is called once per frame
	void LateUpdate () 
    {
        mv3WorldToScreenPoint = _PathCamera.WorldToScreenPoint(_RayCastObject.position);
        // Keeps the tracked object's screen height and depth and replaces only its horizontal
        // screen position.
        mv3WorldToScreenPoint.x = (0.9f) * Screen.width;
        

        //wWorld position of x screen position

        mv3ScreenToWorldPoint = _PathCamera.ScreenToWorldPoint(mv3WorldToScreenPoint);
     
        RaycastHit hit;

        // Casts straight down from height 30 at z = 1.25; only a hit tagged Path moves anything.
        if (Physics.Raycast(new Vector3(mv3ScreenToWorldPoint.x, 30, 1.25f), -Vector3.up, out hit))
        {
            if(hit.collider.tag == "Path")
            {
                mv3PencilPosition = hit.point;
                mv3PencilPosition.z = _Mask.position.z - 1;
                mv3PencilPosition.y = mv3PencilPosition.y - 0.25f;

                mv3MaskPosition = hit.point;
                // The mask's centre sits half its local x scale to the right of the hit, for
                // example 2 units for a scale of 4, while the pencil is placed one less in z and
                // 0.25 lower.
                mv3MaskPosition.x = mv3MaskPosition.x + _Mask.localScale.x/2;
                mv3MaskPosition.z = _Mask.position.z;

                transform.position = mv3PencilPosition;
                _Mask.position = mv3MaskPosition;
            }
        }
	}
}
