/*
 * Runs the in-play HUD. It places the brake buttons at positions GameManager computes in Awake and
 * refreshes coins, distance, life bar and best score every half second. It shows the multiplier
 * with a short font-size pulse, which ScoreIncreaser starts. The manual boost button opens a timed
 * window in which Update calls AddManualBoost. The pause button or back key pauses the car and
 * loads the Pause screen, unless the game is over.
 */
using UnityEngine;
using System.Collections;
using GameCenter;
//Game Play Screen manager
public class GamePlayScreenManager : GUIItemsManager
{
    public static GamePlayScreenManager instance;
    public GUIText _CoinsValue;

    public GUIText _HighScoreValue;

    public GUIText _multiplierValue;

    public Transform _CarStatus;

    /// <summary>
    /// Base scale of _CarStatus, captured in Start. UpdateTexts writes its x before applying it to
    /// _LifeStatus.
    /// </summary>
    Vector3 mv3StatusScale;

    public Texture2D[] _CarImage;

    public GUIText _CarMeter;

    public Transform _Meter;

    /// <summary>
    /// Together with StartTime and _WaitingTime, this forms the manual boost window that the
    /// 2_ManualBoost button starts.
    /// </summary>
    bool _IsTimeStart = false;

    public Transform _LifeStatus;

    public Transform _LeftBreak;

    public Transform _RightBreak;

    /// <summary>
    /// Set by ChangeFonSize. While it is true, Update grows the multiplier font toward
    /// targetFontsize.
    /// </summary>
    bool isScale;

    public Transform _FuelIcon;
    public Transform _HelthIcon;

     float StartTime;

     public float _WaitingTime;

     int defaultFontSize;
     int  targetFontsize;
	 
     // initilising/calculating the breakes position according to the device
     void Awake()
     {
         instance=this;
        // The brake positions go to GameManager in Awake so that Start can read back
        // leftBrkXposition and rightBrkXposition. Each button keeps its own y and z.
        GameManager._gameManagerInstance.CalculateBrkPosition(_LeftBreak.position, _RightBreak.position);               
     }


    //assign reference to various component
     void Start()
     {
         _LeftBreak.position = new Vector3(GameManager._gameManagerInstance.leftBrkXposition, _LeftBreak.position.y, _LeftBreak.position.z);
         _RightBreak.position = new Vector3(GameManager._gameManagerInstance.rightBrkXposition, _RightBreak.position.y, _RightBreak.position.z); 
         GameManager._gameManagerInstance.EnbleBgCamera(true); 
         // Sizes are read before Init. The pulse grows the font by 20 points above this default.
         defaultFontSize= _multiplierValue.GetComponent<GUIText>().fontSize;
         targetFontsize= defaultFontSize + 20;
        Init();
        mv3StatusScale=_CarStatus.localScale;       
        ChangeCarStatus(DataHadler.TruckHealth);
        // UpdateTexts starts itself again every 0.5 s, so this one call keeps the HUD refreshing.
        StartCoroutine(UpdateTexts());
        UpdateMultiplier();    
        
     }

	
    //applying the boost/Break according to time time it is called
	 void Update()
     {
         if (_IsTimeStart)
         {
             // Boost applies only in the first quarter of the window. With _WaitingTime 2, boost
             // runs for 0.5 s and the window closes after 2 s.
             if (Time.time - StartTime > _WaitingTime)
             {
                 _IsTimeStart = false;
             }
             if (Time.time - StartTime < _WaitingTime/4)
             {
                 CarController._ScrCarController.AddManualBoost();
             }
         }

        if (isScale)
        {
            if (_multiplierValue.fontSize != targetFontsize)
            {
                // The font grows by one point per frame. From 30 to a target of 50 takes 20
                // frames, and the next frame snaps it back to 30.
                _multiplierValue.fontSize =( int)Mathf.MoveTowards(_multiplierValue.fontSize, targetFontsize,1);
            }

            else
            {
                isScale = false;
                _multiplierValue.fontSize = defaultFontSize;

            }
        }
	checkUserButtonInput();
     }

    // open pause screen on back button and call si pause on active components 
     public override void OnBackButton()
     {
         // Pausing is blocked once DataHadler.GameOver is set; the pause button checks the same
         // flag.
         if (!DataHadler.GameOver)
         {
             CarController.Inctance.Pause();
             GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Pause");
             EventManager.PauseTrigger();
         }
     }

     public override void OnEntryAnimationCompleted()
     {
         if (GameManager._gameManagerInstance.isTuetorial)
         {
             GameManager._gameManagerInstance._popUpScreen.LoadScreen("TueTorialPopUp");
             GameManager._gameManagerInstance.isTuetorial=false;
         }
     }


     public override void OnExitAnimationCompleted()
     {
         ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty);
     }
    //on pause btn click
     public override void OnSelectedEvent(GUIItem item)
     {
         if (item.name=="1_PauseBtn" && !DataHadler.GameOver)
         {
             CarController.Inctance.Pause();
             GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Pause");
             EventManager.PauseTrigger();
         }
        if (item.name=="2_LeftBoostBtn")
         {
         }
        if (item.name=="2_RightBoostBtn")
        {
        }

        if (item.name=="BGControllerButton")
        {
            if (GameManager._gameManagerInstance.BGStatus)
            {
                GameManager._gameManagerInstance.BGStatus = false;
                
            }
            else
            {
                GameManager._gameManagerInstance.BGStatus = true;
            }
        }

        if (item.name=="2_FullHealth")
        {
            // Sets stored health to full (1) and reapplies the status scale.
            DataHadler.TruckHealth = 1;
            ChangeCarStatus(1);
        }

        if (item.name=="2_ManualBoost")
        {
            // Pressing again resets StartTime, which restarts the whole window.
            _IsTimeStart = true;
            StartTime=Time.time;
            
         }

         
     
     }

    // changing the car helth   
     public void ChangeCarStatus(float carstatus)
     {
        // Applies the base scale captured in Start to _CarStatus.
        _CarStatus.localScale = mv3StatusScale;
     }
    //updating ui values
     public IEnumerator UpdateTexts()
     {
         _CoinsValue.text = DataHadler.TotalCoinCollectedPerGame.ToString();
         _CarMeter.text = ((int)ScoreHandler.mScrScoreHandler.mfDistanceTravel).ToString();
         mv3StatusScale.x = DataHadler.RemainingFuel;
        // The life bar's x ends as TruckHealth, so a health of 0.6 gives a bar 0.6 times its base
        // x scale.
        mv3StatusScale.x = DataHadler.TruckHealth;
         _LifeStatus.localScale = mv3StatusScale;
         _HighScoreValue.text = GameManager._gameManagerInstance._PreviousBest.ToString();
         yield return new WaitForSeconds(0.5f);
         // The null check ends the chain once this component is destroyed, for example on a level
         // reload.
         if (this != null)
             StartCoroutine(UpdateTexts());
     }

     public void UpdateMultiplier()
     {
         // Called by ScoreIncreaser when its fly-in finishes.
         _multiplierValue.text = DataHadler.Multiplier.ToString();
     
     }

    // calling scalling up function of multiplierncash text
    public void ChangeFonSize()
    {
        // Starts the pulse run by Update. ScoreIncreaser calls this right after UpdateMultiplier.
        isScale = true;
    }
}
