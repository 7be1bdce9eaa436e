/*
 * Holds the car braked for about two seconds after the entry animation. It then loads the GamePlay
 * screen and sets the coin color for the current car, and on exit it ends the brake and any boost.
 */
using UnityEngine;

public class LoadingScreen : GUIItemsManager
{
    bool isCountDownStart = false;
    float startTime;
    int waitingtime = 2;
     
    void Start()
    {
        if (GameManager._gameManagerInstance._IsRemoveAds)
        {
        }
        Init();
        System.GC.Collect();
        if (GameManager._gameManagerInstance._Istouch)
        {
        }
        
    }

    void Update()
    {
        if (isCountDownStart)
        {
            // Whole seconds are compared, so the switch happens once 2 full seconds have passed.
            // Until then a new ApplyBreak coroutine starts every frame.
            if ((int)(Time.time - startTime) >= waitingtime)
            {
                isCountDownStart = false;
                _screenManager.LoadScreen("GamePlay");
                GameManager._gameManagerInstance.ChangeCoinColor(GameManager._gameManagerInstance._CarNo);
            }
            else	
            {

                StartCoroutine(CarController._ScrCarController.ApplyBreak());
            }
        }
    }

    public override void OnEntryAnimationCompleted()
    {        
        // The countdown starts only after the entry animation, so the timer does not include the
        // animation's length.
        StartCoroutine(CarController._ScrCarController.ApplyBreak());
        startTime = Time.time;
        isCountDownStart = true;
    }


    public override void OnExitAnimationCompleted()
    {
        CarController._ScrCarController.EndBreak();
        BoostHandler.Instance.EndBoost();

    }


}
