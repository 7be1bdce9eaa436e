/*
 * Pop-up that clears itself: when its entry animation ends, the pop-up layer loads the empty
 * screen.
 */
using UnityEngine;

public class HighestScorePop : GUIItemsManager
{
    void Start()
    {
        Init();
    }
    void Update()
    {
    }

    //destrying this pop screen
    public override void OnEntryAnimationCompleted()
    {
        GameManager._gameManagerInstance._popUpScreen.LoadScreen("empty");
    }
}
