using UnityEngine;

public class SettingsScreenManager : GUIItemsManager {
   

    /// <summary>
    /// Input to the screen manager stays off while this screen is open, so every path that closes
    /// it must turn input back on.
    /// </summary>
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
        // Both control items make the same call with no argument, so the chosen control depends on
        // SetControl alone.
        if (item.name == "2_TiltControl")
        {
			GameManager._gameManagerInstance.SetControl();
        }
        if (item.name == "2_TouchControl")
        {
			GameManager._gameManagerInstance.SetControl();
        }
    }
}
