using UnityEngine;
using System.Collections;

public class NextMultiplierPopUp : GUIItemsManager
{
    public GUIText _NextMultiplier;
    void Start()
    {
        Init();
        // Shows the value DataHadler holds at the moment the pop-up starts.
        _NextMultiplier.text=" Next Multiplier At:"+DataHadler.NextMultiplier.ToString();
    }
	
    void Update()
    {
    }

    //calling wait function to play this pop up on top of game play screen for certain time
    public override void OnEntryAnimationCompleted()
    {
        StartCoroutine(wait());
    }

    //destroy this pop up screen
    public IEnumerator wait()
    {
        // Keeps the pop-up on screen for 0.7 s after its entry animation, then clears the pop-up
        // layer.
        yield return new WaitForSeconds(0.7f);
        GameManager._gameManagerInstance._popUpScreen.LoadScreen("empty");
    }
}
