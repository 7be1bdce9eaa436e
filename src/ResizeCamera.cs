using UnityEngine;

public class ResizeCamera : MonoBehaviour {


    // Use this for initialization
	void Start () {
        // orthographicSize is half the view height in world units, giving 200 pixels per unit. A
        // 1080-pixel-high screen gives 5.4.
        camera.orthographicSize = (Screen.height / 200.0f);
    }
	
}
