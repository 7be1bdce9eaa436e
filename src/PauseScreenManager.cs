/*
 * Pause screen: it blocks the main screen's input while open and requests a full-screen ad once
 * shown. It handles resume, restart, home and the control choice, and its exit gives input back.
 */
using UnityEngine;

public class PauseScreenManager : GUIItemsManager
{
    void Start()
    {
        Init();
        GameManager._gameManagerInstance._ScreenManager.DisableInput();
    }
	
	// on back btn or androidback btn
    public override void OnBackButton()
    {
        // Back acts like Resume: it clears this screen, resumes the car and listeners, then ends
        // any brake or boost.
        _screenManager.LoadScreen("empty");
        CarController.Inctance.Resume();
        EventManager.ResumeTrigger();
        CarController._ScrCarController.EndBreak();
        BoostHandler.Instance.EndBoost();
    }

    public override void OnExitAnimationCompleted()
    {
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
    }
    public override void OnEntryAnimationCompleted()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty);
    }
	
	//Navigatin to various pop ups on pause based on selection
    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name== "2_HomeBtn")
        {
            _screenManager.LoadScreen("empty");
            // Home reloads the level after clearing this screen. In the same call it resets data,
            // score and car health and fires HomeTrigger.
            Application.LoadLevel("GamePlay");
            DataHadler.OnGameRestart();
            ScoreHandler.Instance.ResetScore();
            CarDamageHandler.Instance.ResetCarHealth();
            EventManager.HomeTrigger();
        }
        if (item.name== "2_RestartBtn" )
        {
            _screenManager.LoadScreen("empty");
            EventManager.GameStartTrigger();
            GameManager._gameManagerInstance._ScreenManager.LoadScreen("GamePlay");
            // Starts a fresh UpdateTexts chain on the HUD, which then repeats every 0.5 s.
            StartCoroutine( GamePlayScreenManager.instance.UpdateTexts());
        }
        if (item.name== "2_ResumeBtn")
        {
            _screenManager.LoadScreen("empty");
            CarController.Inctance.Resume();
            EventManager.ResumeTrigger();
            CarController._ScrCarController.EndBreak();
            BoostHandler.Instance.EndBoost();
        }
        // Each button saves its choice under "Control", which SetControl reads.
        if (item.name == "2_TiltControl")
        {
            PlayerPrefs.SetInt("Control", 1);
            // SetControl runs after the value is saved, so it sees the new choice: 1 for tilt, 0
            // for touch.
            GameManager._gameManagerInstance.SetControl();
        }

        if (item.name == "2_TouchControl")
        {
            PlayerPrefs.SetInt("Control", 0);
            GameManager._gameManagerInstance.SetControl();
        }
    }

}
