using UnityEngine;

public class QualityManager : MonoBehaviour {

	void Start () 
    {

        // Caps rendering at 45 frames per second once the scene starts.
        Application.targetFrameRate = 45;
	}
	
	void Update () 
    {
	
	}
}
