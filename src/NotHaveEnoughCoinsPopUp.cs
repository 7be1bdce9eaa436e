using UnityEngine;
using System.Collections;

public class NotHaveEnoughCoinsPopUp : GUIItemsManager 
{
    void Start()
    {
        Init();
        // Both screen managers ignore input while this pop-up is visible.
        GameManager._gameManagerInstance._ScreenManager.DisableInput();
        GameManager._gameManagerInstance._otherScreenManager.DisableInput();
    }
    void Update()
    {
    }

    //calling wait function to play this pop up on top of othe screen for certain time
    public override void OnEntryAnimationCompleted()
    {
        StartCoroutine(wait());
    }
    public override void OnExitAnimationCompleted()
    {//resuming timer of countinue to pic remaining time
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
        GameManager._gameManagerInstance._otherScreenManager.EnableInput();
        // Re-enables input and resumes a continue countdown paused by PauseTime. A destroyed
        // continue screen compares equal to null under Unity's overload, so the call is then
        // skipped.
        if (ContinueScreenManager.instance!=null)
        {
            ContinueScreenManager.instance.ResumeTime(); 
        }
            
    }

    //destrying this pop screen
    public IEnumerator wait()
    {
        yield return new WaitForSeconds(0.7f);
        GameManager._gameManagerInstance._popUpScreen.LoadScreen("empty");
    }
}
