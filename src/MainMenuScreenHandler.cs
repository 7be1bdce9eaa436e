/*
 * Drives the main menu. On start it hides the remove-ads button if ads are removed, shows the coin
 * total, picks the car to display and hides banner ads. Button names choose the action: play
 * rebuilds the level objects and the truck, then moves to LoadingScreen. Other buttons send
 * purchase, leaderboard, achievement and analytics requests, open the store, settings or car
 * selection screens, unlock a car with coins, toggle music, or wipe saved data and reload the
 * level.
 */
using UnityEngine;
using System.Collections;
using GameCenter;

public class MainMenuScreenHandler : GUIItemsManager
{

    public static MainMenuScreenHandler instance;
    public GUITexture _NextCarBtn;

    public GUITexture _PrevCarBtn;

    public GUITexture _PlayBtn;

    public GUIText _CoinsValue;

    public GUITexture _CarTexture;
    public Texture2D _UpgradeTexture;
    public GUITexture[] _MagnetUpgrade;
    public GUITexture[] _ShieldUpgrade;
    public GUITexture[] _CoinDoublerUpgrade;
    public GUITexture _MagnetUpgradeBtn;
    public GUITexture _ShieldUpgradeBtn;
    public GUITexture _CoinDoublerUpgradeBtn;
    public GUIText _MagnetUpgradeCost;
    public GUIText _ShieldUpgradeCost;
    public GUIText _coinUpgradeCost;
    public Texture2D _DesableTexture;
    public GUITexture _MagnetCoinImage;
    public GUITexture _CoinDoublerCoinImage;
    public GUITexture _ShieldCoinImage;
    public GUITexture _Coinsbtn;
    public GUITexture _PlusImage;
    public Transform _RemoveAdsBtn;
    public GUITexture _SettingBtn;
    public GUITexture _HighScroreBtn;
    public GUITexture _GameCenterBtn;
    public bool _IsAndroid=false;



    // initilising the instance
    void Awake()
    {
       
        instance=this;
    }

    void Start()
    {
        if (GameManager._gameManagerInstance._IsRemoveAds)
        {
            // When ads are already removed, this button is hidden and the menu buttons are lowered
            // to y 0.15.
            _RemoveAdsBtn.gameObject.SetActive(false);
            ChangeUiPosition();
        }
       
        Init();
        AssignText();
        ChkForUpgradeBtnActivation();
        ChangeCar();
        // Banner ads stay off on the menu. GamePlayScreenManager asks for the bottom banner when
        // its screen exits.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty);     
    }

    IEnumerator InitialSpeed(int Count)
    {

        yield return null;
    }
	
    // checking select button for input
    void Update()
    {
        checkUserButtonInput();
    }



    public override void OnEntryAnimationCompleted()
    {
    }
    //nevigating to other screens/pop ups Suck as Leather board,Settings
    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "3_RemoveAds")
        {
            // Requests non-consumable purchase "1", with GameManager's Receiver given for the
            // result, then logs the tap.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", GameManager._gameManagerInstance.Receiver);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RemoveAds", null);

        }

        if  (item.name=="3_LeatherBoard")
        {
          
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty);
        }

        if (item.name == "3_Achievement")
         {
             ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, string.Empty);
         }
        
        if (item.name=="3_PlayBtn")
        {
            // Objects are deactivated and then activated, the truck is built and the car
            // activated, all before LoadingScreen, whose entry animation brakes that car.
            GameManager._gameManagerInstance.DeActivateObjects();
            GameManager._gameManagerInstance.ActivateObjects();
            GameManager._gameManagerInstance.CreateTruck();
            GameManager.ActivateCar();
            _screenManager.LoadScreen("LoadingScreen");
            
        }
        if (item.name == "1_PauseBtn")
        {
            
            CarController.Inctance.Pause();
        }

     
        if (item.name=="2_UnlockBtn" )
        {
            // Unlock here uses the price of the car currently shown, _CarNo; the game-over screen
            // uses _NextUnlock instead. With 800 coins and a price of 500, 300 coins remain.
            if (DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._CarCost[GameManager._gameManagerInstance._CarNo])
            {
                GameManager._gameManagerInstance.SetCarUnLock(GameManager._gameManagerInstance._CarNo);
                DataHadler.TotalCoinCollected += -GameManager._gameManagerInstance._CarCost[GameManager._gameManagerInstance._CarNo];
                AssignText();
            }
        }
        if (item.name=="3_SelectCar")
        {
            _screenManager.LoadScreen("CarSelection");
        }
        if (item.name=="1_FreeCoinsBtn")
        {
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
            // While the store is open, the play button's post-entry scaling stops and the coin
            // widgets move to fixed spots. ChangeCoinsBtnPos(true) restores both.
            _PlayBtn.GetComponent<PostEntryScale>().enabled = false;
            ChangeCoinsBtnPos(false);
        }

        if (item.name=="4_ResetData")
        {
            // Clears every saved preference before the reload, so the level restarts from default
            // values.
            PlayerPrefs.DeleteAll();
            // As on every other reload, the old level's handlers let go before the level loads.
            EventManager.HomeTrigger();
            Application.LoadLevel("GamePlay");
        }
        if (item.name=="Sound_on")
        {
            AudioManager.instance.PlayMusic(false);
        }
        if (item.name == "Sound_off")
        {
            AudioManager.instance.PlayMusic(true);
        }
        if (item.name=="3_SettingsBtn")
        {
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Settings");
        }
    }

    
    // assigning ui text valueds    
    public void AssignText()
      {
          // Shows the saved coin total. It runs again after an unlock to show the lower balance.
          _CoinsValue.text = DataHadler.TotalCoinCollected.ToString();
      }
    
    public void ChangeBarScale()
    {
    }

    public void UpGrade()
    {
    }

    public void ChkForUpgradeBtnActivation()
    {

    }

    //selecting and activating the selected car
    public void ChangeCar()
    {
        // Starts from the saved "selectedcar", which is 0 if never saved. It switches to _CarNo
        // when that car is marked available, then shows the chosen car's texture.
        GameManager._gameManagerInstance.selectedcar = PlayerPrefs.GetInt("selectedcar");
        if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance. _CarNo]._IsAvailable )
        {
            GameManager._gameManagerInstance. selectedcar = GameManager._gameManagerInstance. _CarNo;
        }
        _CarTexture.texture = GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance.selectedcar]._CarTexture;  
    }

    /// <summary>
    /// true puts the coin button, plus image and coin text back at their entry-animation end
    /// positions and turns play-button scaling back on. false moves them to fixed viewport
    /// coordinates.
    /// </summary>
    public void ChangeCoinsBtnPos(bool isOriginal)
    {
        if (isOriginal)
        {
            _Coinsbtn.transform.position = _Coinsbtn.GetComponent<MenuItemEntryAnim>()._EndPos;
            _PlusImage.transform.position =_PlusImage.GetComponent<MenuItemEntryAnim>()._EndPos;
            _CoinsValue.transform.position = _CoinsValue.GetComponent<MenuItemEntryAnim>()._EndPos;
            _PlayBtn.GetComponent<PostEntryScale>().enabled = true;
        }
        else
        {
            _Coinsbtn.transform.position = new Vector3(0.86f,0.9312f,5);
            _PlusImage.transform.position = new Vector3(0.95f, 0.928f,6);
            _CoinsValue.transform.position = new Vector3(0.8356104f,0.9331767f,6);
       
        
        }
    }

    /// <summary>
    /// Lowers the play, remove-ads, settings, game center and high score buttons to y 0.15. It
    /// writes the same spot into each button's entry-animation end, so the animation lands where
    /// the button now sits.
    /// </summary>
    public void ChangeUiPosition()
    {
        _PlayBtn.transform.position=new Vector3(_PlayBtn.transform.position.x,0.15f,_PlayBtn.transform.position.z);
        _PlayBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_PlayBtn.transform.position.x, 0.15f, _PlayBtn.transform.position.z);
        _RemoveAdsBtn.transform.position = new Vector3(_RemoveAdsBtn.transform.position.x, 0.15f, _RemoveAdsBtn.transform.position.z);
        _RemoveAdsBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_RemoveAdsBtn.transform.position.x, 0.15f, _RemoveAdsBtn.transform.position.z);
        _SettingBtn.transform.position = new Vector3(_SettingBtn.transform.position.x, 0.15f, _SettingBtn.transform.position.z);
        _SettingBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_SettingBtn.transform.position.x, 0.15f, _SettingBtn.transform.position.z);
        _GameCenterBtn.transform.position = new Vector3(_GameCenterBtn.transform.position.x, 0.15f, _GameCenterBtn.transform.position.z);
        _GameCenterBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_GameCenterBtn.transform.position.x, 0.15f, _GameCenterBtn.transform.position.z);
        _HighScroreBtn.transform.position = new Vector3(_HighScroreBtn.transform.position.x, 0.15f, _HighScroreBtn.transform.position.z);
        _HighScroreBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_HighScroreBtn.transform.position.x, 0.15f, _HighScroreBtn.transform.position.z);
    }

}
