/*
 * Drives the game-over screen. On start it fills the coin, distance and score texts from
 * DataHadler and ScoreHandler, and it counts games that earned coins. When its entry animation
 * ends it hides the background camera, asks for a rating every fifth counted game and requests a
 * full-screen ad. Button names pick the action: restart and revive go back to the GamePlay screen.
 * The menu and back buttons reset data, score and car health and reload the GamePlay level, and
 * the unlock button spends coins on the next car.
 */
using UnityEngine;
using System.Collections;
using GameCenter;

//Game Over screen scripts all the ui element are calculated here just like 
//score multiplier,coin collected,and play screens ui
public class GameOverScreenHadler : GUIItemsManager
{
    /// <summary>
    /// Set in Awake to the latest instance, so other scripts can reach this screen.
    /// </summary>
    public static GameOverScreenHadler instance;

    public GUIText _MultiPlierValue;

    public GUIText _CoinsGainedValue;

    public GUIText _DotsGanedValue;

    public GUIText _PerFectLandingValue;

    public GUIText _CurrentDistanceValue;

    public GUIText _PreviousBestDistance;

    public GUIText _ScoreValue;

    public Transform _Restart;

    public GUITexture _HomeBtn;
    public GUITexture _RestartBtn;
    public GUITexture _ShareBtn;
    int randomCar = 0;
    /// <summary>
    /// Coins counted so far by UpdateCoin, shown divided by ten. It starts at 1 and stops growing
    /// at TotalCoinCollectedPerGame.
    /// </summary>
    int counter = 1;

    //initilising the instance
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // ChangeUiPosition runs before Init, and only when ads have been removed.
        if (GameManager._gameManagerInstance._IsRemoveAds)
        {
            ChangeUiPosition();
        }
        Init();
        AssignText();
        // Only games that collected at least one coin count toward the rating request made in
        // OnEntryAnimationCompleted.
        if (DataHadler.TotalCoinCollectedPerGame >= 1)
        {
            DataHadler._GameOverCount++;
        }
    }

    //enbling bg camera once entry anim of gameover screen is completed
    public override void OnEntryAnimationCompleted()
    {
        GameManager._gameManagerInstance.EnbleBgCamera(false);
       
        // A count of 5 sends the rating request and resets the count to 0. A count of 4 skips it
        // and keeps counting.
        if (DataHadler._GameOverCount >= 5)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty);
            DataHadler._GameOverCount=0;
        }

        // The full-screen ad is requested on every game over, after any rating request.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty);
    }

    //activate screen ui functions(playagain,back to home screen,revive,unlock truck)
    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name=="3_RestartBtn")
        {
            EventManager.GameStartTrigger();
            _screenManager.LoadScreen("GamePlay");
            StartCoroutine(CarController.Inctance.AcivateCar());
        }
        // Revive returns to play at the last checkpoint without charging coins and without firing
        // GameStartTrigger.
        if (item.name=="3_ReviveBtn")
        {
            _screenManager.LoadScreen("GamePlay");
            CarController._ScrCarController.ReviveCarFromLastChkPoint();
                       
        }
        // Menu clears per-game data, score and car health, and fires HomeTrigger before the
        // GamePlay level reloads.
        if (item.name=="3_MenuBtn")
        {
            DataHadler.OnGameRestart();
            ScoreHandler.Instance.ResetScore();
            CarDamageHandler.Instance.ResetCarHealth();
            EventManager.HomeTrigger();
            Application.LoadLevel("GamePlay");
        }
        if (item.name=="2_UnlockBtn" )
        {
            // Unlock uses the price of _NextUnlock in _CarCost. With 1200 coins and a price of
            // 1000, the car unlocks, 200 coins remain and the texts refresh.
            if (DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._CarCost[GameManager._gameManagerInstance._NextUnlock])
            {
                GameManager._gameManagerInstance.SetCarUnLock(GameManager._gameManagerInstance._NextUnlock);
                DataHadler.TotalCoinCollected -= GameManager._gameManagerInstance._CarCost[GameManager._gameManagerInstance._NextUnlock];
                AssignText();
            }
        }
        if (item.name=="1_FreeCoinsBtn")
        {
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
        }

        // Sound_on passes false to PlayMusic and Sound_off passes true.
        if (item.name == "Sound_on")
        {
            AudioManager.instance.PlayMusic(false);
        }
        
        if (item.name == "Sound_off")
        {
            AudioManager.instance.PlayMusic(true);
        }
        if (item.name=="3_ShareBtn")
        {
        }
    }

    // on back button
    public override void OnBackButton()
    {
        DataHadler.OnGameRestart();
        ScoreHandler.Instance.ResetScore();
        CarDamageHandler.Instance.ResetCarHealth();
        EventManager.HomeTrigger();
        Application.LoadLevel("GamePlay");
    }

    //assig text
    public void AssignText()
    {
        // Shows this game's coins, the distance in whole units and the total score. Called on
        // start and again after an unlock.
        _CoinsGainedValue.text=DataHadler.TotalCoinCollectedPerGame.ToString();
        _CurrentDistanceValue.text=((int)ScoreHandler.mScrScoreHandler.mfDistanceTravel).ToString();
        _ScoreValue.text=DataHadler._Score.ToString();   
    }

   /// <summary>
   /// Each run shows counter/10 when counter is a multiple of ten, so 30 shows 3. It then waits
   /// 0.01 s and adds one to counter while counter is below TotalCoinCollectedPerGame.
   /// </summary>
   public IEnumerator UpdateCoin()
    {
        if (counter % 10 == 0)
        {
            _CoinsGainedValue.text = (counter / 10).ToString();
        }
        yield return new WaitForSeconds(0.01f);
        if (counter < DataHadler.TotalCoinCollectedPerGame)
        {
            counter++;

        }
    }

   public void ChangeUiPosition()
   {
     
   }
}
