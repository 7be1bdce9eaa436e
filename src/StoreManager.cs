/*
 * Coin store screen. Start shows the coin counter only when the store was opened from the Continue
 * screen, fills the labels and turns off the main input. Back returns to Continue or to the
 * "empty" screen, turns input back on and refreshes coin displays on any other screen handlers
 * that exist. The six coin buttons pass pack numbers 1–6 to GameManager.InAppCalling.
 * UodateCoinText refreshes the other screens and this counter after the coin total changes.
 */
using System;
using UnityEngine;

public class StoreManager : GUIItemsManager {
    /// <summary>
    /// Assigned in Start and used by the coin-pack buttons.
    /// </summary>
    private GameManager mgameManager;
    public GUIText _CoinValue;
    public GUITexture _CoinBg;
    public GUIText[] _CoinPurchaseCost;
    public GUIText[] _CoinPurchaseValue;
    public static StoreManager instance;

    private void Awake()
    {
        StoreManager.instance = this;
    }

    private void Start()
    {
		// userdata holds the name of the screen that opened the store.
		if (this._screenManager.userdata == "Continue")
        {
            this._CoinValue.gameObject.SetActive(true);
            this._CoinBg.gameObject.SetActive(true);
        }
        Init();
        this.AssignText();
		GameManager._gameManagerInstance._ScreenManager.DisableInput();
        this.mgameManager = GameManager._gameManagerInstance;
    }

    public override void OnBackButton()
    {
		if (this._screenManager.userdata == "Continue")
        {
			// Setting userdata to "Store" before loading lets the Continue screen see where it
			// came from.
			this._screenManager.userdata = "Store";
			this._screenManager.LoadScreen("Continue");
        }
        else
			this._screenManager.LoadScreen("empty");
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
        // Each handler's static instance is checked for null because that screen may not be
        // loaded.
        if (MainMenuScreenHandler.instance != null)
        {
            MainMenuScreenHandler.instance.AssignText();
            MainMenuScreenHandler.instance.ChangeCoinsBtnPos(true);
        }
        if (NewMainMenuScreenHandler.instance != null)
            NewMainMenuScreenHandler.instance.ChangeCoinsBtnPos(true);
        if (CustomSelectionScreenHandler.instance != null)
            CustomSelectionScreenHandler.instance.ChangeCoinsBtnPos(true);
        if (GameOverScreenHadler.instance != null)
            GameOverScreenHadler.instance.AssignText();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
		// Does the same as OnBackButton, for the on-screen back item.
		if (item.name == "2_BackBtn")
        {
			if (this._screenManager.userdata == "Continue")
            {
				this._screenManager.userdata = "Store";
				this._screenManager.LoadScreen("Continue");
            }
            else
				this._screenManager.LoadScreen("empty");
            GameManager._gameManagerInstance._ScreenManager.EnableInput();
            if (MainMenuScreenHandler.instance != null)
            {
                MainMenuScreenHandler.instance.AssignText();
                MainMenuScreenHandler.instance.ChangeCoinsBtnPos(true);
            }
            if (NewMainMenuScreenHandler.instance != null)
                NewMainMenuScreenHandler.instance.ChangeCoinsBtnPos(true);
            if (CustomSelectionScreenHandler.instance != null)
                CustomSelectionScreenHandler.instance.ChangeCoinsBtnPos(true);
            if (GameOverScreenHadler.instance != null)
                GameOverScreenHadler.instance.AssignText();
        }
		if (item.name == "2_Coin1Btn")
        {
            // Button numbers map directly to pack numbers passed to the purchase call.
            this.mgameManager.InAppCalling(1);
        }
		if (item.name == "2_Coin2Btn")
        {
            this.mgameManager.InAppCalling(2);
        }
		if (item.name == "2_Coin3Btn")
        {
            this.mgameManager.InAppCalling(3);
        }
		if (item.name == "2_Coin4Btn")
        {
            this.mgameManager.InAppCalling(4);
        }
		if (item.name == "2_Coin5Btn")
        {
            this.mgameManager.InAppCalling(5);
        }
		if (item.name == "2_Coin6Btn")
        {
            this.mgameManager.InAppCalling(6);
        }
    }

    public void AssignText()
    {
        this._CoinValue.text = DataHadler.TotalCoinCollected.ToString();
        // The loop follows _StoreInfo.Length, so both label arrays must be at least that long;
        // null entries are skipped. A cost of 2 is shown as "$ 2".
        for (int index = 0; index < GameManager._gameManagerInstance._StoreInfo.Length; ++index)
        {
            if (this._CoinPurchaseCost[index] != null)
                this._CoinPurchaseCost[index].text = "$ " + GameManager._gameManagerInstance._StoreInfo[index]._PurchaseCost.ToString();
            if (this._CoinPurchaseValue[index] != null)
                this._CoinPurchaseValue[index].text = GameManager._gameManagerInstance._StoreInfo[index]._CoinValue.ToString();
        }
    }

    public void UodateCoinText()
    {
        if (MainMenuScreenHandler.instance != null)
            MainMenuScreenHandler.instance.AssignText();
        if (MainMenuScreenHandler.instance != null)
            MainMenuScreenHandler.instance.AssignText();
        if (NewMainMenuScreenHandler.instance != null)
            NewMainMenuScreenHandler.instance.AssignText();
        if (CustomSelectionScreenHandler.instance != null)
            CustomSelectionScreenHandler.instance.AssignText();
        // Reads the saved total again, so the counter shows any coins just added.
        this._CoinValue.text = DataHadler.TotalCoinCollected.ToString();
    }
}
