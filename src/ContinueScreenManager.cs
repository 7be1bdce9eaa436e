using UnityEngine;
// contunnue scrren manager
public class ContinueScreenManager : GUIItemsManager
{
    public static ContinueScreenManager instance;
    bool mbisAnimateCoinText;
    public GUIText _CoinsValue;

    public GUIText _Timer;

    public GUIText _DistanceValue;
    
    public GUIText _ContinueCostValue;

    int mTimeRemaining=10;
    public int _ContinueCost = 500;
    float mStartTime;
    public bool isTimerStart;
    public float delay;
    float _PauseTime, _ResumeTime;
    int miCountdownSeconds = 10;
    public int commanratio = 1;

    //initialising the contieu instance
    void Awake()
    {
        instance=this;

    }

    // assigning the coin/distance value at the time of pas
    void Start()
    {
        Init();
        // Main-screen input stays disabled while this screen is up and is enabled again when it
        // exits.
        GameManager._gameManagerInstance._ScreenManager.DisableInput();
  
        _DistanceValue.text=((int)ScoreHandler.mScrScoreHandler.mfDistanceTravel).ToString() +" Unit";
        _CoinsValue.text=DataHadler.TotalCoinCollected.ToString();

        // The cost doubles per revive: commanratio becomes 2^(_ReviveNo-1) times its starting
        // value. For the third revive at 500 that gives 4 × 500 = 2000, and with _ReviveNo ≤ 1 the
        // loop does not run.
        for (int i=0;i< DataHadler._ReviveNo-1;i++)
        {
            commanratio *= 2;
        }

        // Continue cost setting for each next revives
        _ContinueCostValue.text=(commanratio * _ContinueCost).ToString();
        // Coming back from the store clears userdata and restarts the countdown from the saved
        // remaining time. Any other entry clears the saved time.
        if (_screenManager.userdata == "Store")
        {
            _screenManager.userdata = " ";
			// setting up remanimg time to full after buy coins from store
            miCountdownSeconds = GameManager._gameManagerInstance.continueRemainingTime;
        }
        else
        {
			// resetting time at lose
            GameManager._gameManagerInstance.continueRemainingTime = 0;
        }
            
    }


    // check for user input and updating timer
    void Update()
    {
        
        if (isTimerStart)
        {
            // Remaining = miCountdownSeconds minus whole seconds since the start, after subtracting
            // paused time. With 10, 4.7 s elapsed and 1.2 s paused, that is 10 − 3 = 7. At zero or
            // below, the game ends.
            mTimeRemaining = miCountdownSeconds - (int)((Time.time - mStartTime)-delay);
            _Timer.text=mTimeRemaining.ToString();
            if (mTimeRemaining <=0)
            {
                isTimerStart=false;
                _screenManager.LoadScreen("empty");
                EventManager.GameOverTrigger();
            }


        }
        checkUserButtonInput();
    }


    //setting the start time once continue screen entry animation is completed
    public override void OnEntryAnimationCompleted()
    {
        // starting the time
    mStartTime=Time.time;
    isTimerStart=true;
    }

    public override void OnExitAnimationCompleted()
    {
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
    }

    //Navigating to apropreate screens according to user input
    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name=="2_YesBtn")
        {
            // The check and the deduction use the same doubled cost.
            if (DataHadler.TotalCoinCollected >= _ContinueCost * commanratio)
            {
                StartCoroutine(CarController.Inctance.AcivateCar());
                DataHadler.TotalCoinCollected -= _ContinueCost * commanratio;
                _screenManager.LoadScreen("empty");
                GameManager._gameManagerInstance._ScreenManager.LoadScreen("GamePlay");
                CarController._ScrCarController.ReviveCarFromLastChkPoint();
                if (GameManager._gameManagerInstance._IsTilt)
                {
                    GameManager._gameManagerInstance._IsTilt = false;
                    GameManager._gameManagerInstance.ActivateControl();
                }
            }
            else
            {
                // Saves the remaining time and pauses the countdown. The coins pop-up calls
                // ResumeTime when it exits.
                //if user don't have coins navigating to coin popUp
                GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
                GameManager._gameManagerInstance.continueRemainingTime = mTimeRemaining;
                PauseTime();
            }
        }

        if (item.name=="1_FreeCoinsBtn")
        {
            // The timer stops without recording a pause. On return, Start uses the saved remaining
            // time as the new starting value.
            isTimerStart = false;
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
            _screenManager.userdata = "Continue";
            GameManager._gameManagerInstance.continueRemainingTime = mTimeRemaining;
        }
        if (item.name=="2_NoBtn")
        {
            EventManager.GameOverTrigger();
            _screenManager.LoadScreen("empty");
        }
    }

    // calling game over onBack click
    public override void OnBackButton()
    {
        EventManager.GameOverTrigger();
        _screenManager.LoadScreen("empty");
    }

    //poing time off to use pause screen on continue
   public void PauseTime()
    {
        _PauseTime = Time.time;
        isTimerStart = false;
    }

   // resuming time of to pick the timer of continue from its remnining position
   public void ResumeTime()
    {
        _ResumeTime = Time.time;
        // Paused spans add up in delay, so repeated pauses are all excluded from the countdown.
        delay += _ResumeTime - _PauseTime;
        isTimerStart = true;
    }
}
