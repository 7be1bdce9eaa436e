/*
 * Drives the screen where the player picks a path and a crayon before a run. The chosen positions
 * live in DataHadler._PathIndex and DataHadler._CrayonIndex and index into GameManager's _Path and
 * _Crayon arrays. Each button handler first changes that shared state, then calls ChangePath or
 * ChangeCrayon to redraw the lock panel, arrows and preview, and then calls ChkForPlayActivation.
 * Locked entries are bought with DataHadler.TotalCoinCollected. The Play button is shown only when
 * both current selections are available.
 */
using UnityEngine;

public class CustomSelectionScreenHandler : GUIItemsManager
{
    public static CustomSelectionScreenHandler instance;
    public GUITexture _SelectedPath;
    public Transform _PathSelectionNextBtn;
    public Transform _PathSelectionPrevBtn;

    public Transform _PathUnlockBtn;
    public GUITexture _PathSelectionBg;
    public GUITexture _PathUnlockCostBg;
    public GUIText _PathUnlockCost;
    public GUITexture _CoinImagePath;

    public GUITexture _SelectedCrayon;
    public Transform _CrayonSelectionNextBtn;
    public Transform _CrayonSelectionPrevBtn;

    public Transform _CrayonUnlockBtn;
    public GUITexture _CrayonSelectionBg;
    public GUITexture _CrayonUnlockCostBg;
    public GUIText _CrayonUnlockCost;
    public GUITexture _CoinImagePencil;

    public GUITexture _Coinsbtn;
    public GUITexture _PlusImage;

    public Texture2D _UnlocKBg;
    public Texture2D _LockBg;

    public GUITexture _PlayBtn;

    public GUIText _CoinText;

    /// <summary>
    /// Init runs first. The redraws then read the indices already stored in DataHadler, and
    /// ChkForPlayActivation comes after both so it sees the final selection.
    /// </summary>
    void Start()
    {
        Init();

        ChangeCrayon();
        ChangePath();

        ChkForPlayActivation();
        AssignText();
    }
    /// <summary>
    /// Awake runs before any Start, so other scripts can reach this screen through instance from
    /// their own Start.
    /// </summary>
    void Awake()
    {
        instance = this;
    }
    void Update()
    {

    }
    public override void OnBackButton()
    {
    } 

    public override void OnSelectedEvent(GUIItem item)
    {


        // The index is clamped to 0..Length-1, so at the last path the press only redraws; with 4
        // paths, index 3 stays 3.
        if (item.name == "2_NextpathBtn")
        {
            if (DataHadler._PathIndex < GameManager._gameManagerInstance._Path.Length-1)
            {
                DataHadler._PathIndex++;
            }
            ChangePath();
            ChkForPlayActivation();
        }

        if (item.name == "2_PrevpathBtn")
        {
            Debug.Log(DataHadler._PathIndex);
            if (DataHadler._PathIndex > 0)
            {
                DataHadler._PathIndex--;
            }
            ChangePath();
            ChkForPlayActivation();
        }
        if (item.name == "3_NextCrayonBtn")
        {
            if (DataHadler._CrayonIndex < GameManager._gameManagerInstance._Crayon.Length-1)
            {
                DataHadler._CrayonIndex++;
            }
            ChangeCrayon();
            ChkForPlayActivation();
        }
        if (item.name == "3_PrevCrayonBtn")
        {
            if (DataHadler._CrayonIndex > 0)
            {
                DataHadler._CrayonIndex--;
            }
            ChangeCrayon();
            ChkForPlayActivation();
        }
        // Buying needs TotalCoinCollected >= _UnlockCost, so an exact balance is allowed: 300
        // coins and a cost of 300 leave 0. The coin text is refreshed, the path is marked
        // available and UpdatePathDataToDevice(true) is called before the redraw. With too few
        // coins, only the UDontHaveCoins popup opens and nothing changes.
        if (item.name == "2_UnlockPath")
        {
            if (DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._Path[DataHadler._PathIndex]._UnlockCost)
            {
                DataHadler.TotalCoinCollected = DataHadler.TotalCoinCollected - GameManager._gameManagerInstance._Path[DataHadler._PathIndex]._UnlockCost;
                AssignText();
                GameManager._gameManagerInstance._Path[DataHadler._PathIndex]._IsAvailable = true;
                GameManager._gameManagerInstance.UpdatePathDataToDevice(true);
                ChangePath();
                ChkForPlayActivation();
            }
            else
            {
                GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
            }
        }
        // Same purchase flow as for the path, applied to the current crayon and saved through
        // UpdateCrayonDataToDevice(true).
        if (item.name == "3_UnlockCrayon")
        {
            if (DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._Crayon[DataHadler._CrayonIndex]._UnlockCost)
            {
                DataHadler.TotalCoinCollected = DataHadler.TotalCoinCollected - GameManager._gameManagerInstance._Crayon[DataHadler._CrayonIndex]._UnlockCost;
                AssignText();
                GameManager._gameManagerInstance._Crayon[DataHadler._CrayonIndex]._IsAvailable = true;
                GameManager._gameManagerInstance.UpdateCrayonDataToDevice(true);
                ChangeCrayon();
                ChkForPlayActivation();
            }
            else
            {
                GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
            }
          
        }
        // Objects are deactivated before being activated again, and then the truck is created and
        // the car switched on. The crayon colour is applied last, after the loading screen has
        // been requested.
        if (item.name == "4_PlayBtn")
        {
            GameManager._gameManagerInstance.DeActivateObjects();
            GameManager._gameManagerInstance.ActivateObjects();
            GameManager._gameManagerInstance.CreateTruck();
            GameManager.ActivateCar();
            _screenManager.LoadScreen("LoadingScreen");
                        GameManager._gameManagerInstance.ChangeCrayonColor();
           
        }
        // Opens the store on the other screen manager, disables this screen's input and moves the
        // coin counter group to fixed positions; ChangeCoinsBtnPos(true) puts them back.
        if (item.name == "1_FreeCoinsBtn")
        {
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
            _screenManager.DisableInput();
            ChangeCoinsBtnPos(false);
        }

        

    }

    /// <summary>
    /// Redraws the path panel for DataHadler._PathIndex. An available path gets the unlocked
    /// background and hides the price, coin icon and unlock button; a locked one shows them, with
    /// _UnlockCost as the price.
    /// </summary>
    public void ChangePath()
    {
        if (GameManager._gameManagerInstance._Path[DataHadler._PathIndex]._IsAvailable)
        {
            _CoinImagePath.gameObject.SetActive(false);
            _PathUnlockCostBg.gameObject.SetActive(false);
            _PathUnlockCost.gameObject.SetActive(false);
            _PathUnlockBtn.gameObject.SetActive(false);
            _PathSelectionBg.texture = _UnlocKBg;
        }
        else
        {
            _CoinImagePath.gameObject.SetActive(true);
            _PathUnlockCostBg.gameObject.SetActive(true);
            _PathUnlockCost.gameObject.SetActive(true);
            _PathUnlockBtn.gameObject.SetActive(true);
            _PathSelectionBg.texture = _LockBg;
            _PathUnlockCost.text = GameManager._gameManagerInstance._Path[DataHadler._PathIndex]._UnlockCost.ToString();
        }

        // The arrows are only switched at the edges and one step inside them, so their visibility
        // relies on the index moving by one at a time. With 4 paths, index 3 hides Next and
        // stepping back to 2 (Length-2) shows it again; index 0 hides Prev and index 1 shows it.
        // At any other index the arrows keep their current state.
        if (DataHadler._PathIndex >= GameManager._gameManagerInstance._Path.Length-1)
        {
            _PathSelectionNextBtn.gameObject.SetActive(false);
        }
        else if (DataHadler._PathIndex == GameManager._gameManagerInstance._Path.Length-2)
        {
            _PathSelectionNextBtn.gameObject.SetActive(true);
        }

        if (DataHadler._PathIndex == 0)
        {
            _PathSelectionPrevBtn.gameObject.SetActive(false);
        }
        else if (DataHadler._PathIndex == 1)
        {
            _PathSelectionPrevBtn.gameObject.SetActive(true);
        }

        _SelectedPath.texture = GameManager._gameManagerInstance._Path[DataHadler._PathIndex]._PathImage;
    }


    /// <summary>
    /// Same redraw as ChangePath, using DataHadler._CrayonIndex and the _Crayon array, with the
    /// same edge-only arrow switching.
    /// </summary>
    public void ChangeCrayon()
    {
        if (GameManager._gameManagerInstance._Crayon[DataHadler._CrayonIndex]._IsAvailable)
        {
            _CoinImagePencil.gameObject.SetActive(false);
            _CrayonUnlockCostBg.gameObject.SetActive(false);
            _CrayonUnlockCost.gameObject.SetActive(false);
            _CrayonUnlockBtn.gameObject.SetActive(false);
            _CrayonSelectionBg.texture = _UnlocKBg;
        }
        else
        {
            _CoinImagePencil.gameObject.SetActive(true);
            _CrayonUnlockCostBg.gameObject.SetActive(true);
            _CrayonUnlockCost.gameObject.SetActive(true);
            _CrayonUnlockBtn.gameObject.SetActive(true);
            _CrayonSelectionBg.texture = _LockBg;
            _CrayonUnlockCost.text = GameManager._gameManagerInstance._Crayon[DataHadler._CrayonIndex]._UnlockCost.ToString();
        }

        if (DataHadler._CrayonIndex >= GameManager._gameManagerInstance._Crayon.Length-1)
        {
            _CrayonSelectionNextBtn.gameObject.SetActive(false);
        }
        else if (DataHadler._CrayonIndex == GameManager._gameManagerInstance._Crayon.Length-2)
        {
            _CrayonSelectionNextBtn.gameObject.SetActive(true);
        }

        if (DataHadler._CrayonIndex == 0)
        {
            _CrayonSelectionPrevBtn.gameObject.SetActive(false);
        }
        else if (DataHadler._CrayonIndex == 1)
        {
            _CrayonSelectionPrevBtn.gameObject.SetActive(true);
        }
        _SelectedCrayon.texture = GameManager._gameManagerInstance._Crayon[DataHadler._CrayonIndex]._CrayonImage;
    }

    /// <summary>
    /// Both conditions index the arrays with the stored indices, so those indices must be in range
    /// when this runs.
    /// </summary>
    public void ChkForPlayActivation()
    {
        if (GameManager._gameManagerInstance._Crayon[DataHadler._CrayonIndex]._IsAvailable && GameManager._gameManagerInstance._Path[DataHadler._PathIndex]._IsAvailable)
        {
            _PlayBtn.gameObject.SetActive(true);
        }
        else
        {
            _PlayBtn.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// When this screen finishes its exit animation, the car's break state and any boost are ended.
    /// </summary>
    public override void OnExitAnimationCompleted()
    {
        CarController._ScrCarController.EndBreak();
        BoostHandler.Instance.EndBoost();
    }

    public void AssignText()
    {
        _CoinText.text = DataHadler.TotalCoinCollected.ToString();
    }

    /// <summary>
    /// true restores each element to the _EndPos of its MenuItemEntryAnim; false moves them to
    /// hard-coded positions, which the store button uses while the store is open.
    /// </summary>
    public void ChangeCoinsBtnPos(bool isOriginal)
    {
        if (isOriginal)
        {
            _Coinsbtn.transform.position = _Coinsbtn.GetComponent<MenuItemEntryAnim>()._EndPos;
            _PlusImage.transform.position = _PlusImage.GetComponent<MenuItemEntryAnim>()._EndPos;
            _CoinText.transform.position = _CoinText.GetComponent<MenuItemEntryAnim>()._EndPos;
        }
        else
        {
            _Coinsbtn.transform.position = new Vector3(0.8600f, 0.9312f, 5.0000f);
            _PlusImage.transform.position = new Vector3(0.9500f, 0.9350f, 6.0000f);
            _CoinText.transform.position = new Vector3(0.8356104f, 0.9331767f, 6.0000f);
        }

    }
}
