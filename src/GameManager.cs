/*
 * Coordinates each run of the game. Awake stores this object in a static field and writes default
 * settings on first launch. Start loads saved settings and unlock flags from PlayerPrefs and
 * subscribes to the EventManager start, game-over, home, pause and resume events; Home removes
 * those handlers again. On game start it resets the path, car, car health, score and camera
 * through their static instances. On game over it totals the run, stops the car, checks
 * achievements and the best score, and loads the GameOver screen. It also sends in-app purchase
 * requests through ExternalInterfaceHandler and applies their results in Receiver.
 */
using UnityEngine;




/// <summary>
/// This Class contains various varibles related to GameManager
/// </summary>
public class GameManager: MissionHandler {

    public bool isTuetorial = true;

    /// <summary>
    /// Enabled on game start and resume and disabled on pause; each use checks for null, so it may
    /// be left unassigned.
    /// </summary>
    public InputHandler _inputhandler;
	public Transform _Bg1;
	public Camera _guiCamera;
	public Transform _BgCamera;
	public GameObject[] _SceneObjects;
	public GameObject[] _uiObjects;
	public CarManager _Carmanager;
	public Crayon[] _Crayon;
	public eCrayonType _eCrayonType;
	public Path[] _Path;
	public GameObject _GameOverCar;
	public bool[] _IsTruckUnlock;
	public int[] _CarCost;
	public int[] _CarDamageResistance;
	public int[] _CarBoostCapacity;
	/// <summary>
	/// Assigned in Awake to the instance that ran it, replacing any earlier one.
	/// </summary>
	public static GameManager _gameManagerInstance;
	public ScreenManager _ScreenManager;
	public ScreenManager _otherScreenManager;
	public ScreenManager _popUpScreen;
	public int _NextUnlock;
	/// <summary>
	/// Starts at the saved selected car in Start and is shifted by UpdateCarCounter.
	/// </summary>
	public int _CarNo;
	/// <summary>
	/// Best distance so far, read from the "PeriviousBest" key in Start and on each game start;
	/// ChkForBestScore raises it and saves it.
	/// </summary>
	public int _PreviousBest;
	public Color[] _CoinColor;
	public Material _PathMaterial;
	public Material _CrayonMaterial;
	public Material _CoinMaterial;
	/// <summary>
	/// Backing field for BGStatus.
	/// </summary>
	private bool mIsBackGroundActive;
	public Transform _BG;
	/// <summary>
	/// These totals are summed in GameOver and held only in memory.
	/// </summary>
	private int mTotalDistance;
	private int mRightRotation;
	private int mLeftRotation;
	private int mTotalPerfectLanding;
	public Transform HighScoreBg;
	public Transform _NextMultiPlier;
	public TextMesh _NextmultiplierText;
	/// <summary>
	/// Set on game start and possibly by ChkForBestScore, but GameOver clears it afterwards, so it
	/// is false once a game-over has run.
	/// </summary>
	public bool _IsHIghScore;
	public bool isTrigger;
	public Store[] _StoreInfo;
	/// <summary>
	/// Index into _Carmanager._Cars used by CreateTruck. It is read from the lowercase
	/// "selectedcar" key, which is separate from the "SelectedCar" key used by
	/// InitialCarProperties.SelectedCar.
	/// </summary>
	public int selectedcar;
	public bool _Istouch;
	public bool _IsTilt;
	/// <summary>
	/// Set by ActivateControl. Update then counts 1.5 seconds of frame time before it sets _IsTilt
	/// to true and clears this flag, whatever SetControl chose.
	/// </summary>
	public bool isCountDownStart=false;
	/// <summary>
	/// Seconds counted since the countdown began; reset to zero when the countdown fires.
	/// </summary>
	float time=0f;
	public int continueRemainingTime;
	public bool _IsFirstTime;
	
	/// <summary>
	/// World X positions computed by CalculateBrkPosition.
	/// </summary>
	public float leftBrkXposition;
	public float rightBrkXposition; 
    public bool _IsRemoveAds;
    /// <summary>
    /// Loaded in Start and written back to the same key in GameOver; nothing in this class changes
    /// it in between.
    /// </summary>
    int totalDotsCollected;
    /// <summary>
    /// Static so the static ActivateCar can reach the truck that CreateTruck spawned.
    /// </summary>
    private static GameObject mGoSelectedTruck = null;
    #region Properties
    /// <summary>
    /// The setter shows or hides each direct child of _BG and logs its name. The getter returns
    /// only the last value set, not the children's current state.
    /// </summary>
    public bool BGStatus
    {
        set
        {
            mIsBackGroundActive = value;
            foreach (Transform child in _BG)
            {
                child.gameObject.SetActive(mIsBackGroundActive);
                Debug.Log(child.name);
            }
        }
        get
        {
            return mIsBackGroundActive;
        }

    }
    #endregion
    #region Function 

	/// <summary>
	/// This function call on Awake which initialize the car manager and the default settings on first launch
	/// </summary>
    private void Awake()
    {

		_gameManagerInstance = this;
		// Initialises the car manager during Awake, before any Start method runs in the scene.
		_Carmanager.Init();
		// Once this block stores "Done", the check fails on later launches, so these defaults are
		// written only once.
		if(PlayerPrefs.GetString("FirstTime") != "Done")
		{
			PlayerPrefs.SetFloat("SFXVALUE",1f);
			PlayerPrefs.SetFloat("MUSICVALUE",1f);
			PlayerPrefs.SetString("FirstTime","Done");
			PlayerPrefs.SetFloat("music",.71f);
			PlayerPrefs.SetFloat("sfxvalue",.71f);
			PlayerPrefs.SetFloat("CaliberationValue",.71f);
			// With true, the two helpers save the inspector's unlock flags as the starting state.
			// Start, which runs after Awake, then reads them back with false.
			UpdatePathDataToDevice(true);
			UpdateCrayonDataToDevice(true);
		}
    }

    public void SetControl()
    {
        // A saved value of 1 selects tilt. Any other value, including a missing key that reads as
        // 0, selects touch.
        if (PlayerPrefs.GetInt("Control") == 1)
        {
            _IsTilt = true;
            _Istouch = false;
        }
        else
        {
            _Istouch = true;
            _IsTilt = false;
        }
    }

    /// <summary>
    /// This function call on Start which registers the game events and loads the saved data
    /// </summary>
	private void Start()
	{
		
		Input.multiTouchEnabled = false;
		// Each handler added here is removed again in Home.
		EventManager.GameStart+=Gamestart;
        SetControl();
		EventManager.GameOver += GameOver;
		EventManager.Home +=Home;
		EventManager.Pause +=GamePause;
		EventManager.Resume +=GameResume;
		_PreviousBest = PlayerPrefs.GetInt("PeriviousBest");
		
	 	selectedcar =  PlayerPrefs.GetInt("selectedcar");
		_CarNo = selectedcar;
		
		// A saved best above zero means a high score already exists.
		if(_PreviousBest > 0)
		{
			_IsHIghScore  = true;
			isTrigger = true;
		}
        if (PlayerPrefs.GetInt("ISADSRemoved") == 1)
        {
            _IsRemoveAds = true;
        }
        else
        {
            _IsRemoveAds = false;
        }
        totalDotsCollected = PlayerPrefs.GetInt("totalDotsCollected");        
        
       
		
		// Overwrites the inspector's _Path and _Crayon availability flags with the saved ones.
		UpdatePathDataToDevice(false);
		UpdateCrayonDataToDevice(false);
    }

    /// <summary>
    /// Disables the background camera and unsubscribes every handler added in Start, so none of the
    /// game events reach this object afterwards.
    /// </summary>
    private void Home()
    {
        EnbleBgCamera(false);
        EventManager.GameStart -= Gamestart;
        EventManager.GameOver -= GameOver;
        EventManager.Home -= Home;
        EventManager.Pause -= GamePause;
        EventManager.Resume -= GameResume;
    }


	/// <summary>
	/// This function get call when Game start
	/// </summary>
	private void Gamestart()
	{
		
        
        // StartCoroutine runs AcivateCar up to its first yield before the resets below execute.
        StartCoroutine(CarController.Inctance.AcivateCar());
		DataHadler.OnGameRestart();
		PathHandler._ScrPathHandlerInstance.ResetPath();
		CarController.Inctance.ResetCar();
		CarDamageHandler.Instance.ResetCarHealth();
		ScoreHandler.Instance.ResetScore();
		CameraFallow._CameraFallow.SetCamera();
		DataHadler.GameOver = false;
		// Reloaded so ChkForBestScore compares against the latest saved best.
		_PreviousBest = PlayerPrefs.GetInt("PeriviousBest");
		_IsHIghScore = true;
		if(_inputhandler != null)
			_inputhandler.enabled = true;
        
	}

	/// <summary>
	/// This function called when Game Paused
	/// </summary>
	private void GamePause()
	{
		if(_inputhandler != null)
		_inputhandler.enabled = false;
	}

	/// <summary>
	/// This function called when Game Resume
	/// </summary>
	private void GameResume()
	{
		if(_inputhandler != null)
		_inputhandler.enabled = true;
	}

	/// <summary>
	/// This function get call when car is out of fuel or car crashed
	/// </summary>
	private void GameOver()
	{
		EnbleBgCamera(false);
		mRightRotation += MissionData.RightRotationCoount;
		Debug.Log("DataHadler._TotalRotation"+DataHadler._TotalRotation);
		// The cast applies before the division, so the coin count uses integer division. For
		// example, 1234.9 becomes 1234, and 1234 / 30 gives 41 coins.
		DataHadler._Score = (int) ScoreHandler.mScrScoreHandler.mfDistanceTravel;
		mLeftRotation += MissionData.LeftRotationCount;
		DataHadler.TotalCoinCollectedPerGame = (int) ScoreHandler.mScrScoreHandler.mfDistanceTravel/30;
		DataHadler.TotalCoinCollected += DataHadler.TotalCoinCollectedPerGame;
        PlayerPrefs.SetInt("totalDotsCollected", totalDotsCollected);
		CarController._ScrCarController.StopCar();
		// Runs before _IsHIghScore is cleared below, so its own assignment of that flag does not
		// survive.
		ChkForBestScore();
		_ScreenManager.LoadScreen("GameOver");
		AudioManager.instance. GameOverSound();
		_IsHIghScore = false;
		int PlayerScore = (int) ScoreHandler.mScrScoreHandler.mfDistanceTravel;
		mTotalDistance += PlayerScore;
		// The score is sent as text; concatenating with string.Empty turns 1234 into "1234".
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, DataHadler._Score + string.Empty, null);
		mTotalPerfectLanding += DataHadler.PerfectLandingCount;
		
	}

	private void Update()
	{
		if(isCountDownStart)
		{
			time += Time.deltaTime;
			// The countdown fires on the first frame where the summed deltaTime reaches 1.5
			// seconds.
			if(time >= 1.5f)
			{
				time = 0f;
				isCountDownStart = false;
				_IsTilt = true;
			}
		}
	}

    /// <summary>
    /// This function Activate all scene objects
    /// </summary>
	public void ActivateObjects()
	{
		foreach(GameObject sceneObject in _SceneObjects)
		{
			sceneObject.SetActive(true);
		}
	}

    /// <summary>
    /// This function Destroy all ui objects
    /// </summary>
	public void DeActivateObjects()
	{
		foreach(GameObject uiObject in _uiObjects)
		{
			// Destroys the objects; the array still holds the destroyed references afterwards.
			Destroy(uiObject);
		}
	}


	/// <summary>
	/// This function get call by UI button to Create truck.
	/// </summary>
    public void CreateTruck()
    {
		
        // Destroys any truck from an earlier call, so only one spawned truck is tracked at a time.
        if(mGoSelectedTruck != null)
        {
            Destroy(mGoSelectedTruck);
            mGoSelectedTruck = null;
        }

        // Always true after the block above, so every call spawns a new truck.
        if (mGoSelectedTruck == null)
        {
            // Spawns the body prefab of the car at selectedcar. Its transform is then handed to
            // the main camera's follower and to the path, coin and fuel handlers. This requires a
            // camera tagged as main.
            mGoSelectedTruck = Instantiate(_Carmanager._Cars[selectedcar]._CarBody)as GameObject;
            Camera.main.GetComponent<CameraFallow>()._TargetObject = mGoSelectedTruck.transform;
            PathHandler._ScrPathHandlerInstance._Car = mGoSelectedTruck.transform;
            CoinCollectionHandler._Truck = mGoSelectedTruck.transform;
            FuelCollectionHandler._Truck = mGoSelectedTruck.transform;
            // The background's MeterOffsetManager scrolls with this truck.
            _Bg1.GetComponent<MeterOffsetManager>().AssinTruckRef(mGoSelectedTruck.transform);
        }

    }
    
    public void UpdateCarCounter (int x)
    {       
        // x may be negative; for example, _CarNo 2 with x = -1 gives 1.
        _CarNo += x;
    }

    /// <summary>
    /// This function Activate the selected car 
    /// </summary>

	public static void ActivateCar()
	{
        // CreateTruck must have run first, or mGoSelectedTruck is null here.
        mGoSelectedTruck.SetActive(true);
        ColliderHandler._Truck = mGoSelectedTruck.transform;
	}
	
	/// <summary>
	/// This function called When Gameplay Unlock 
	/// </summary>
	public void SetCarUnLock(int index)
	{
		// Saves the flag under the index appended to the key (index 3 gives "_IsTruckUnlock3") and
		// marks the car available in memory.
		PlayerPrefs.SetInt("_IsTruckUnlock"+index,1);
		_Carmanager._Cars[index]._IsAvailable = true;
		if(index == 1)
		{
        }
		if(index == 2)
		{
		}
		if(index == 3)
		{
        }
		if(index == 4)
		{
        }
		if(index == 5)
		{
        }

    }
    #endregion
	
   
	/// <summary>
	/// This function Chk for Best score and also Updates achievements
	/// </summary>
	public void ChkForBestScore()
	{
		// The thresholds add up: a distance of 2600 sends achievements 1, 2 and 3. Every game over
		// sends all the achievements it reached again.
		int distance = (int)ScoreHandler.mScrScoreHandler.mfDistanceTravel;


		if(distance >= 500)
		{

			Debug.Log("1STACHEVMENT");

			UpdateAchievements(1);
		}

		if(distance >= 1000)
		{

			Debug.Log("2ndACHEVMENT");			

			UpdateAchievements(2);
		}

		if(distance >= 2500)
		{
			UpdateAchievements(3);			
		}

		if(distance >= 3000)
		{
			UpdateAchievements(4);			
		}

		if(distance >= 5000)
		{
			UpdateAchievements(5);
		}

		if(distance >= 7000)
		{
			UpdateAchievements(6);			
		}

		if(distance >= 10000)
		{			
			UpdateAchievements(7);			
		}

		
		
		// The comparison is strict, so matching the best leaves it unchanged.
		if (distance > _PreviousBest)
		{
			_PreviousBest = distance;
			PlayerPrefs.SetInt("PeriviousBest", distance);
			isTrigger = true;
			_IsHIghScore = true;
		}
	}

	/// <summary>
	/// This function is diffrent dummy function create for their differnt purposes
	/// </summary>
	/// <param name="x">This Is parameter for int value type</param>
	public void UpdateUpgradeNo(int x)
	{
	}
	public void ChangeCoinColor(int index)
	{
		// Because the material is shared, this recolours every renderer using _CoinMaterial. The
		// index must be within _CoinColor.
		_CoinMaterial.color = _CoinColor[index];
	}

	public void EnbleBgCamera(bool pisEnable)
	{
	}
	public void ActivateControl()
	{
		
			// Update counts down from here.
			isCountDownStart = true;
				
	}

	private void EnableTilt()
	{
		Debug.Log("AfterActivate");
			_IsTilt = true;
		
	}


    /// <summary>
    /// Receiver Callback for external event
    /// </summary>
    /// <param name="requestType"></param>
    /// <param name="requestedID"></param>
    /// <param name="result"></param>
    public void Receiver(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
       
            // Sent for every response, including failed ones, before the result is checked.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen, string.Empty, null);
       

        // A result of "false" stops here, so nothing is granted.
        if (result == "false")
            return;


        if (requestType == eEXTERNAL_REQ_TYPE.InAppConsumable)
        {
            ScreenManager screenManager = _ScreenManager.GetComponent<ScreenManager>();
            AudioManager.instance.OnSuccessPurchase(); 
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "InAppPurchase" + screenManager.userdata, null);
            StoreManager.instance.AssignText();
            // IDs "1" to "6" match those sent by InAppCalling and map to _StoreInfo[0] to [5]. The
            // coins added come from _StoreInfo, not from the event name; for example, "3" adds
            // _StoreInfo[2]._CoinValue. AssignText runs before the coins are added and
            // UodateCoinText after.
            switch (requestedID)
            {
                case "1":
                    DataHadler.TotalCoinCollected += _StoreInfo[0]._CoinValue;
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop1000CoinPurchaseSuccessfull", null);
                    StoreManager.instance.UodateCoinText();
                    break;
                case "2":
                    DataHadler.TotalCoinCollected += _StoreInfo[1]._CoinValue;
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop3000CoinPurchaseSuccessfull", null);
                    StoreManager.instance.UodateCoinText();
                    break;
                case "3":
                    DataHadler.TotalCoinCollected += _StoreInfo[2]._CoinValue;
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop10000CoinPurchaseSuccessfull", null);
                    StoreManager.instance.UodateCoinText();
                    break;
                case "4":
                    DataHadler.TotalCoinCollected += _StoreInfo[3]._CoinValue;
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop12000CoinPurchaseSuccessfull", null);
                    StoreManager.instance.UodateCoinText();
                    break;
                case "5":
                    DataHadler.TotalCoinCollected += _StoreInfo[4]._CoinValue;
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop25000CoinPurchaseSuccessfull", null);
                    StoreManager.instance.UodateCoinText();
                    break;
                case "6":
                    DataHadler.TotalCoinCollected += _StoreInfo[5]._CoinValue;
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop60000CoinPurchaseSuccessfull", null);
                    StoreManager.instance.UodateCoinText();
                    break;
                default:
                    break;
            }
        }

        else if (requestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
        {
            switch (requestedID)
            {
                case "1":
                    // The flag is saved so Start restores it on the next launch. The menu button
                    // is changed only if a main menu instance exists.
                    _IsRemoveAds = true;
                    PlayerPrefs.SetInt("ISADSRemoved", 1);
                    if (NewMainMenuScreenHandler.instance != null)
                    {
                        NewMainMenuScreenHandler.instance._RemoveAdsBtn.gameObject.SetActive(false);
                        NewMainMenuScreenHandler.instance._RemoveAdsBtn.GetComponent<GUITexture>().texture = null;
                        NewMainMenuScreenHandler.instance.ChangeUiPosition();
                    }
                    AudioManager.instance.OnSuccessPurchase();

                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RemoveAddsDirectPurchaseSuccessful", null);
                    break;
                case "2":
                    break;
                case "3":
                    break;
                default:
                    break;
            }
        }
        else if (requestType == eEXTERNAL_REQ_TYPE.RateApplication)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RatingProcessed", null);
        }

    }
	
	public void InAppCalling(int ID)
	{

		// Each known ID sends an analytics event and then a purchase request, with Receiver as the
		// callback. The ID is sent as text so Receiver can switch on it. Other IDs do nothing.
		switch(ID)
		{
		case 1:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop1000Coin", null);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", new ExternalInterfaceHandler.ReceivedCallBack(Receiver));
            break;
		case 2:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop3000Coin", null);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", new ExternalInterfaceHandler.ReceivedCallBack(Receiver));
            break;
		case 3:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop10000Ticket", null);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", new ExternalInterfaceHandler.ReceivedCallBack(Receiver));
            break;
		case 4:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop12000Coin", null);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4", new ExternalInterfaceHandler.ReceivedCallBack(Receiver));
			break;
		case 5:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop25000Coin", null);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "5", new ExternalInterfaceHandler.ReceivedCallBack(Receiver));
			break;
		case 6:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop60000Coin", null);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "6", new ExternalInterfaceHandler.ReceivedCallBack(Receiver));                       
            break;
		
		default:
			break;
		}
	}

	/// <summary>
	/// This function  used to  send the achievement update to the server.
	/// </summary>
	/// <param name="piIndex">        parameter is used to specify which achievement to update
	/// </param>
	public void UpdateAchievements(int piIndex)
	{
		// The index is sent as text; 4 becomes "4".
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, string.Empty+piIndex, null);
	}
	
	public void GenerateGameOverCar()
	{
		StartCoroutine(CarController.Inctance.DeactivateCar());
	}
	public void CalculateBrkPosition(Vector3 leftBrakPosition, Vector3 rightBrkPosition )
	{
		// The incoming x values are not used. X is fixed at 8% and 92% of the screen width; for
		// example, a width of 1280 gives 102.4 and 1177.6 pixels. The given y and z are kept, and
		// each point is converted to world X through _guiCamera.
		Vector3 worldPostion = _guiCamera.ScreenToWorldPoint(new Vector3(0.08f* Screen.width ,leftBrakPosition.y, leftBrakPosition.z));
		leftBrkXposition = worldPostion.x;
		worldPostion = _guiCamera.ScreenToWorldPoint(new Vector3(0.92f* Screen.width, rightBrkPosition.y, rightBrkPosition.z));
		rightBrkXposition =  worldPostion.x;
	}

	public void ChangeCrayonColor()
	{
		// DataHadler._CrayonIndex must be a valid index into _Crayon. Both materials are shared.
		_PathMaterial.mainTexture = _Crayon[DataHadler._CrayonIndex]._PathTexture;
		_CrayonMaterial.mainTexture = _Crayon[DataHadler._CrayonIndex]._CrayonTexture;
	}

	public void UpdateCrayonDataToDevice(bool saveData)
	{
		// True writes each flag as 1 or 0 under "Crayon{i}_IsAvailable", for example
		// "Crayon2_IsAvailable". False reads them back, and any value other than 1, including a
		// missing key, becomes false.
		if(saveData)
		{
			for(int i = 0; i < _Crayon.Length;i++)
			{
				if(_Crayon[i]._IsAvailable)
				{
					PlayerPrefs.SetInt("Crayon"+i+"_IsAvailable",1);
				}
				else
				{
					PlayerPrefs.SetInt("Crayon"+i+"_IsAvailable",0);
				}
			}
		}
		else
		{
			for(int i = 0; i < _Crayon.Length;i++)
			{
				if(PlayerPrefs.GetInt("Crayon"+i+"_IsAvailable") == 1)
				{
					_Crayon[i]._IsAvailable = true;
				}
				else
				{
					_Crayon[i]._IsAvailable = false;
				}
			}
			
		}
	}

	public void UpdatePathDataToDevice(bool saveData)
	{
		// Same save and load scheme as the crayon helper, using keys like "Path0_IsAvailable".
		if(saveData)
		{
			for(int i = 0; i < _Path.Length;i++)
			{
				if(_Path[i]._IsAvailable)
				{
					PlayerPrefs.SetInt("Path"+i+"_IsAvailable",1);
				}
				else
				{
					PlayerPrefs.SetInt("Path"+i+"_IsAvailable",0);
				}
			}
		}
		else
		{
			for(int i = 0; i < _Path.Length;i++)
			{
				if(PlayerPrefs.GetInt("Path"+i+"_IsAvailable") == 1)
				{
					_Path[i]._IsAvailable = true;
				}
				else
				{
					_Path[i]._IsAvailable = false;
				}
			}
			
		}
	}
}


internal class GarbageCollectManager : MonoBehaviour {
 
	public int frameFreq = 30;
}
