using UnityEngine;
using System.Collections;

public class TuetorialPopUp : GUIItemsManager
{
    void Start()
    {
        Init();
    }
    void Update()
    {
    }
    //calling wait function to play this pop up on top of game play screen for certain time
    public override void OnEntryAnimationCompleted()
    {
        StartCoroutine(wait());
    }
    //resuming timer of countinue to pic remaining time
    public override void OnExitAnimationCompleted()
    {
        // Resumes the continue countdown only while a continue screen still exists. A destroyed
        // one compares equal to null under Unity's overload.
        if (ContinueScreenManager.instance != null)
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
