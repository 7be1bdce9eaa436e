/*
 * Runs the car menu: browsing cars, buying locked ones, buying damage-resistance and fuel
 * upgrades, and reaching the store, settings, leaderboards, achievements and the remove-ads
 * purchase. The selected car is GameManager._CarNo, an index into _Carmanager._Cars. The browsing
 * handlers change it through UpdateCarCounter and then call CarSelection, ChangeBarScale,
 * AssignText and ChkForUpgradeBtnActivation to redraw. Purchases spend
 * DataHadler.TotalCoinCollected and are saved through _Carmanager.UpdateDataInSystem. Ads,
 * quitting and in-app purchases go out as requests through ExternalInterfaceHandler.
 */
using UnityEngine;
using System.Collections;

public class NewMainMenuScreenHandler : GUIItemsManager
{
    public static NewMainMenuScreenHandler instance;
    public GUITexture _LockTitle;

    public GUITexture _CoinImage;
    public GUIText _UnlockCostValue;

    public GUITexture _NextCarBtn;
    public GUITexture _PrevCarBtn;
    public GUITexture _PlayBtn;
    public GUITexture _UnlockBtn;
    public GUITexture _BackBtn;
    public GUIText _CoinsValue;
    public Texture2D[] _CarImage;
    public GUITexture CurrentCar;
    public GUITexture _CarTexture;
    public Texture2D _UpgradeTexture;
    public Texture2D _NormalTexture;
    public GUITexture[] _FuelUpgrade;
    public GUITexture[] _DamageUpgrade;
    public GUITexture _FuelUpgradeBtn;
    public GUITexture _DamageResistanceUpgradeBtn;
    public Texture2D _DesableUpgradeBtn;
    public Texture2D _enableUpgradeBtn;
    public GUIText _FuelUpgradeCostValue;
    public GUIText _DamageResistanceUpgradeCostValue;
    public GUITexture _FuelCoinImage;
    public GUITexture _DamageCoinImage;
    public GUITexture[] _CarSelectedIcon;
    public Texture2D _RedDots;
    public Texture2D _BlueDots;
    public GUITexture _Coinsbtn;
    public GUITexture _PlusImage;
    public GUITexture _CoinImageForUpgrade;

    public Transform _RemoveAdsBtn;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// When ads have been removed, the remove-ads button is hidden before Init. The redraw calls
    /// then fill in the car panel, and a bottom banner request is sent at the end.
    /// </summary>
    void Start()
    {
        if (GameManager._gameManagerInstance._IsRemoveAds)
        {
            _RemoveAdsBtn.gameObject.SetActive(false);
            ChangeUiPosition();
        }

        Init();

        CarSelection();
        ChangeBarScale();
        ChkForUpgradeBtnActivation();
        AssignText();
        ActivateSelectedcarDots();

        if (GameManager._gameManagerInstance._IsRemoveAds)
        {
            ChangeUiPosition();
        }

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, "");
    }

    IEnumerator InitialSpeed(int Count)
    {
        yield return null;
    }

    /// <summary>
    /// Pressing back on this screen asks the platform layer to quit the application.
    /// </summary>
    public override void OnBackButton()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, "");
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        // Starts a non-consumable in-app purchase, passing "1" and GameManager's Receiver, and
        // also sends a RemoveAds event through Send_Flurry.
        if (item.name == "3_RemoveAds")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", GameManager._gameManagerInstance.Receiver);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RemoveAds");
        }

        if (item.name == "3_LeatherBoard")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score);
        }

        if (item.name == "3_Achievement")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement);
        }

        if (item.name == "3_PlayBtn")
        {
            _screenManager.LoadScreen("CustomSelection");
        }

        if (item.name == "1_PauseBtn")
        {
            CarController.Inctance.Pause();
        }
        if (item.name == "3_BackBtn")
        {
            _screenManager.LoadScreen("MainMenu");
        }

        // UpdateCarCounter(1) runs only below the last index, so _CarNo stays within
        // 0.._Cars.Count-1. The arrows are then adjusted and the whole panel is redrawn for the
        // new car.
        if (item.name == "3_NextCarBtn")
        {
            if (GameManager._gameManagerInstance._CarNo < GameManager._gameManagerInstance._Carmanager._Cars.Count - 1)
            {
                GameManager._gameManagerInstance.UpdateCarCounter(1);
            }

            if (GameManager._gameManagerInstance._CarNo == GameManager._gameManagerInstance._Carmanager._Cars.Count - 1)
            {
                _NextCarBtn.gameObject.SetActive(false);
            }
            if (GameManager._gameManagerInstance._CarNo > 0)
            {
                _PrevCarBtn.gameObject.SetActive(true);
            }
            CarSelection();
            ChangeBarScale();
            AssignText();
            ActivateSelectedcarDots();
            ChkForUpgradeBtnActivation();

        }
        // Mirror of the next-car handler; the counter is never moved below 0.
        if (item.name == "3_PrevCarBtn")
        {

            if (GameManager._gameManagerInstance._CarNo != 0)
            {
                GameManager._gameManagerInstance.UpdateCarCounter(-1);
            }

            if (GameManager._gameManagerInstance._CarNo < GameManager._gameManagerInstance._Carmanager._Cars.Count - 1)
            {
                _NextCarBtn.gameObject.SetActive(true);
            }
            if (GameManager._gameManagerInstance._CarNo == 0)
            {
                _PrevCarBtn.gameObject.SetActive(false);
            }

            CarSelection();
            ChangeBarScale();
            AssignText();
            ActivateSelectedcarDots();
            ChkForUpgradeBtnActivation();
        }

        // Needs TotalCoinCollected >= _UnlockCost, so an exact balance ends at 0. The car is
        // marked available before the coins are deducted, and both are saved with
        // UpdateDataInSystem. SetCarUnLock receives the index last, after the panel is redrawn.
        if (item.name == "3_UnlockBtn")
        {
            if (DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._UnlockCost)
            {
                GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._IsAvailable = true;
                DataHadler.TotalCoinCollected -= GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._UnlockCost;
                GameManager._gameManagerInstance._Carmanager.UpdateDataInSystem();
                CarSelection();
                AssignText();
                ChkForUpgradeBtnActivation();
                GameManager._gameManagerInstance.SetCarUnLock(GameManager._gameManagerInstance._CarNo);
            }
            else
            {
                GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
            }
        }

        // Besides opening the store and blocking input, this turns off the Play button's
        // PostEntryScale; ChangeCoinsBtnPos(true) turns it back on.
        if (item.name == "1_FreeCoinsBtn")
        {
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
            _PlayBtn.GetComponent<PostEntryScale>().enabled = false;
            ChangeCoinsBtnPos(false);
            _screenManager.DisableInput();
        }

        if (item.name == "Sound_on")
        {
            AudioManager.instance.PlayMusic(false);
        }
        if (item.name == "Sound_off")
        {
            AudioManager.instance.PlayMusic(true);
        }

        if (item.name == "3_SettingsBtn")
        {
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Settings");
        }


        // Each fuel purchase costs (_FuelCapacityUpgrade + 1) * _FuelUpgradeCost, so the price
        // grows with every level: with a base cost of 50, the first upgrade costs 50, the second
        // 100 and the third 150. Purchases are allowed while _FuelCapacity is at most 5. After
        // paying, both the capacity and the upgrade count go up by one.
        if (item.name == "2_FuelUpgradeBtn")
        {
            if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacity <= 5)
            {
                if (DataHadler.TotalCoinCollected >= (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacityUpgrade + 1) * GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelUpgradeCost)
                {
                    DataHadler.TotalCoinCollected += -(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacityUpgrade + 1) * GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelUpgradeCost;

                    GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacity++;

                    GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacityUpgrade++;
                    GameManager._gameManagerInstance._Carmanager.UpdateDataInSystem();
                    ChangeBarScale();
                }
                else
                {
                    GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
                }
            }

            ChkForUpgradeBtnActivation();
            AssignText();
        }

        // Same growing price for damage resistance, using _DamageResistanceUpgrade and
        // _DamageResistanceUpgradeCost. Purchases require resistance below 5, so it tops out at 5,
        // which matches the five bars drawn by ChangeBarScale and the disabled state set at 5 in
        // ChkForUpgradeBtnActivation.
        if (item.name == "2_DamageUpgradeBtn")
        {

            if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance < 5)
            {
                if (DataHadler.TotalCoinCollected >= (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgrade + 1) * GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgradeCost)
                {
                    DataHadler.TotalCoinCollected += -(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgrade + 1) * GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgradeCost;

                    GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance++;
                    GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgrade++;
                    GameManager._gameManagerInstance._Carmanager.UpdateDataInSystem();
                    ChangeBarScale();
                }
                else
                {
                    GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
                }
            }
            ChkForUpgradeBtnActivation();
            AssignText();
        }

    }

    /// <summary>
    /// Redraws the lock state for _CarNo. An available car hides the lock title, unlock button,
    /// price and coin icon and shows Play; a locked car does the opposite.
    /// </summary>
    public void CarSelection()
    {
        if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._IsAvailable)
        {
            _LockTitle.gameObject.SetActive(false);
            _PlayBtn.gameObject.SetActive(true);

            _UnlockBtn.gameObject.SetActive(false);
            _UnlockCostValue.gameObject.SetActive(false);
            _CoinImage.gameObject.SetActive(false);
        }
        else
        {
            _LockTitle.gameObject.SetActive(true);
            _PlayBtn.gameObject.SetActive(false);


            _UnlockBtn.gameObject.SetActive(true);
            _UnlockCostValue.gameObject.SetActive(true);
            _CoinImage.gameObject.SetActive(true);
        }



        // Prev hides only at index 0 and Next hides only at index 5; every other index shows both
        // arrows.
        if (GameManager._gameManagerInstance._CarNo == 0)
            _PrevCarBtn.gameObject.SetActive(false);
        else
            _PrevCarBtn.gameObject.SetActive(true);

        if (GameManager._gameManagerInstance._CarNo == 5)
            _NextCarBtn.gameObject.SetActive(false);
        else
            _NextCarBtn.gameObject.SetActive(true);

        // selectedcar always follows the browsed car, but this method writes it to PlayerPrefs
        // under "selectedcar" only when that car is available, so it never stores a locked car as
        // the saved choice.
        GameManager._gameManagerInstance.selectedcar = GameManager._gameManagerInstance._CarNo;
        // _CarImage must have an entry for every car index.
        CurrentCar.texture = _CarImage[GameManager._gameManagerInstance._CarNo];
        if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance.selectedcar]._IsAvailable)
            PlayerPrefs.SetInt("selectedcar", GameManager._gameManagerInstance.selectedcar);

    }

    /// <summary>
    /// The damage price shown is the next level's price, (_DamageResistanceUpgrade + 1) *
    /// _DamageResistanceUpgradeCost, the same formula the purchase handler charges.
    /// </summary>
    public void AssignText()
    {
        _CoinsValue.text = DataHadler.TotalCoinCollected.ToString();
        _DamageResistanceUpgradeCostValue.text = ((GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgrade + 1) * GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgradeCost).ToString();
        _UnlockCostValue.text = GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._UnlockCost.ToString();
    }

    /// <summary>
    /// Paints the first _DamageResistance bars with _UpgradeTexture and the rest, up to 5, with
    /// _NormalTexture; with resistance 3, bars 0-2 are upgraded and bars 3-4 are normal.
    /// _DamageUpgrade needs at least five entries.
    /// </summary>
    public void ChangeBarScale()
    {

        for (int i = 0; i < GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance; i++)
        {
            _DamageUpgrade[i].texture = _UpgradeTexture;
        }
        for (int i = GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance; i < 5; i++)
        {
            _DamageUpgrade[i].texture = _NormalTexture;
        }
    }

    public void ActivateSelectedcarDots()
    {
    }

    /// <summary>
    /// Only acts for an available car; for a locked car the damage button keeps whatever state the
    /// previous car left. At the cap of 5 the button is disabled and shown with the disabled
    /// texture, and its price and coin icon are hidden.
    /// </summary>
    public void ChkForUpgradeBtnActivation()
    {
        if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._IsAvailable)
        {
            if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance == 5)
            {
                _DamageResistanceUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(true);
                _DamageResistanceUpgradeBtn.texture = _DesableUpgradeBtn;
                _DamageResistanceUpgradeCostValue.gameObject.SetActive(false);
                _CoinImageForUpgrade.gameObject.SetActive(false);
            }
            else
            {
                _DamageResistanceUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(false);
                _DamageResistanceUpgradeBtn.texture = _enableUpgradeBtn;
                _DamageResistanceUpgradeCostValue.gameObject.SetActive(true);
                _CoinImageForUpgrade.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// true restores each coin element to the _EndPos of its MenuItemEntryAnim and re-enables the
    /// Play button's PostEntryScale; false moves them to hard-coded positions.
    /// </summary>
    public void ChangeCoinsBtnPos(bool isOriginal)
    {
        if (isOriginal)
        {
            _Coinsbtn.transform.position = _Coinsbtn.GetComponent<MenuItemEntryAnim>()._EndPos;
            _PlusImage.transform.position = _PlusImage.GetComponent<MenuItemEntryAnim>()._EndPos;
            _CoinsValue.transform.position = _CoinsValue.GetComponent<MenuItemEntryAnim>()._EndPos;
            _PlayBtn.GetComponent<PostEntryScale>().enabled = true;
        }
        else
        {
            _Coinsbtn.transform.position = new Vector3(0.8600f, 0.9312f, 5.0000f);
            _PlusImage.transform.position = new Vector3(0.9500f, 0.9350f, 6.0000f);
            _CoinsValue.transform.position = new Vector3(0.8356104f, 0.9331767f, 6.0000f);
        }

    }

    public void ChangeUiPosition()
    {
    }

}
