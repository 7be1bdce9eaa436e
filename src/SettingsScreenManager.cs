/*
 * Settings screen. Start initializes its GUI items and turns off the main screen manager's input
 * while the screen is open. Back, from the hardware button or the on-screen item, loads the
 * "empty" screen and turns input back on; finishing the exit animation also turns it back on.
 */
using UnityEngine;

public class SettingsScreenManager : GUIItemsManager {
   

    private void Start()
    {
		Init();
		GameManager._gameManagerInstance._ScreenManager.DisableInput();
    }

    public override void OnBackButton()
    {
		this._screenManager.LoadScreen("empty");
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
    }

    public override void OnExitAnimationCompleted()
    {
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "2_Back")
        {
			this._screenManager.LoadScreen("empty");
            GameManager._gameManagerInstance._ScreenManager.EnableInput();
        }
        // Each item saves its choice under "Control", which SetControl reads.
        if (item.name == "2_TiltControl")
        {
			PlayerPrefs.SetInt("Control", 1);
			// SetControl runs after the PlayerPrefs write so it reads the new choice.
			GameManager._gameManagerInstance.SetControl();
        }
        if (item.name == "2_TouchControl")
        {
			PlayerPrefs.SetInt("Control", 0);
			GameManager._gameManagerInstance.SetControl();
        }
    }
}
