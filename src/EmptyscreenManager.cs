using UnityEngine;

/// <summary>
/// A screen with no items of its own; Start only runs the inherited Init.
/// </summary>
public class EmptyscreenManager : GUIItemsManager {

	// Use this for initialization
	void Start () {
        Init();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
