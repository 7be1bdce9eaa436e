/*
 * Checks the game's rules directly on a level built in the test's own process. H.Level builds the
 * scene, optionally seeded, and the tests press buttons by calling a screen's OnSelectedEvent with
 * an item found by name. They set static state in DataHadler, ScoreHandler, MissionData and
 * PlayerPrefs, then advance time with H.Step, or a single 1/30 s frame with Host.Step, before
 * reading fields, saved values and the name of the screen shown in each layer. H.Log captures the
 * output of an action so that its request lines can be checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on, on the GamePlay level built in this process.</summary>
public class RuleTests
{
    /// <summary>Level built, Play tapped on the main menu, the run under way.</summary>
    static GameManager Drive(string seed = null)
    {
        // Returns the level's GameManager, whose screen managers the tests read.
        GameManager gm = H.Level(seed);
        MainMenuScreenHandler menu = H.Shown<MainMenuScreenHandler>(gm._ScreenManager);
        menu.OnSelectedEvent(H.Item(menu, "3_PlayBtn"));
        // Three seconds get the run past the loading screen and into driving.
        H.Step(3f);
        return gm;
    }

    /// <summary>
    /// Loads a named screen on the given manager, steps 0.1 s so that it is shown, then returns its
    /// handler of type T.
    /// </summary>
    static T Load<T>(ScreenManager manager, string screen) where T : Component
    {
        manager.LoadScreen(screen);
        H.Step(0.1f);
        return H.Shown<T>(manager);
    }

    [Fact]
    public void Continue_CostDoublesPerRevive_TimerPausesWhileRefused_AndReviveDeducts()
    {
        GameManager gm = Drive();
        // The third revive: a cost of 2000 is expected, against 500 for the first one.
        DataHadler._ReviveNo = 3;
        DataHadler.TotalCoinCollected = 1500;
        ContinueScreenManager screen = Load<ContinueScreenManager>(gm._otherScreenManager, "Continue");
        Assert.Equal("2000", screen._ContinueCostValue.text);
        // Two seconds after the offer is shown, the countdown reads 8.
        H.Step(2f);
        Assert.Equal("8", screen._Timer.text);
        screen.OnSelectedEvent(H.Item(screen, "2_YesBtn"));
        H.Step(0.1f);
        Assert.Equal("UDontHaveCoins", gm._popUpScreen.CurrentScreenName);
        // The refused revive takes no coins.
        Assert.Equal(1500, DataHadler.TotalCoinCollected);
        // The countdown holds at 8 while the refusal pop-up is open.
        Assert.Equal(8, gm.continueRemainingTime);
        H.Step(3f);
        Assert.Equal("empty", gm._popUpScreen.CurrentScreenName);
        // The pop-up closes within the 3 s step, and the countdown runs again for the rest of it,
        // so it ends at 7 or 6 depending on when the pop-up closed.
        Assert.Contains(screen._Timer.text, new[] { "6", "7" });
        DataHadler.TotalCoinCollected = 2100;
        screen.OnSelectedEvent(H.Item(screen, "2_YesBtn"));
        H.Step(0.1f);
        // 2100 − 2000 = 100. Paying returns to GamePlay with full health.
        Assert.Equal(100, DataHadler.TotalCoinCollected);
        Assert.Equal("GamePlay", gm._ScreenManager.CurrentScreenName);
        Assert.Equal(1f, DataHadler.TruckHealth);
    }

    [Fact]
    public void CarSelection_UnlockAndUpgradePricing_LevelCap_AndNotEnoughCoins()
    {
        GameManager gm = H.Level();
        NewMainMenuScreenHandler screen = Load<NewMainMenuScreenHandler>(gm._ScreenManager, "CarSelection");
        Car car = gm._Carmanager._Cars[0];
        // At upgrade level 2 the next damage upgrade costs 130 − 10 = 120, and the level after it
        // costs 160.
        car._DamageResistanceUpgrade = 2;
        DataHadler.TotalCoinCollected = 130;
        screen.OnSelectedEvent(H.Item(screen, "2_DamageUpgradeBtn"));
        Assert.Equal(10, DataHadler.TotalCoinCollected);
        Assert.Equal(3, PlayerPrefs.GetInt("Car0_DamageResistanceUpgrade"));
        Assert.Equal("160", screen._DamageResistanceUpgradeCostValue.text);
        // Only 10 coins are left against 160, so the upgrade is refused and the coins are kept.
        screen.OnSelectedEvent(H.Item(screen, "2_DamageUpgradeBtn"));
        H.Step(0.1f);
        Assert.Equal("UDontHaveCoins", gm._popUpScreen.CurrentScreenName);
        Assert.Equal(10, DataHadler.TotalCoinCollected);
        // Lets the refusal pop-up close before the next tap.
        H.Step(1.5f);
        // A capacity of 6 is the cap, so this fuel upgrade charges nothing.
        car._FuelCapacity = 6;
        car._FuelCapacityUpgrade = 2;
        DataHadler.TotalCoinCollected = 1000;
        screen.OnSelectedEvent(H.Item(screen, "2_FuelUpgradeBtn"));
        Assert.Equal(1000, DataHadler.TotalCoinCollected);
        car._FuelCapacity = 5;
        // From capacity 5 the upgrade costs 1000 − 850 = 150 and raises the capacity to the cap of
        // 6.
        screen.OnSelectedEvent(H.Item(screen, "2_FuelUpgradeBtn"));
        Assert.Equal(850, DataHadler.TotalCoinCollected);
        Assert.Equal(6, car._FuelCapacity);
        screen.OnSelectedEvent(H.Item(screen, "3_NextCarBtn"));
        DataHadler.TotalCoinCollected = 499;
        // 499 is one coin short of the 500 price.
        screen.OnSelectedEvent(H.Item(screen, "3_UnlockBtn"));
        Assert.False(gm._Carmanager._Cars[1]._IsAvailable);
        DataHadler.TotalCoinCollected = 500;
        // Exactly 500 is enough: the coins drop to 0, the unlock is saved, and the car becomes the
        // selected one.
        screen.OnSelectedEvent(H.Item(screen, "3_UnlockBtn"));
        Assert.Equal(0, DataHadler.TotalCoinCollected);
        Assert.Equal(1, PlayerPrefs.GetInt("_IsTruckUnlock1"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectedcar"));
    }

    [Fact]
    public void Store_ClosedOverCarOrTrackSelection_PutsItsCoinCounterAndPulseBack()
    {
        GameManager gm = H.Level();
        NewMainMenuScreenHandler cars = Load<NewMainMenuScreenHandler>(gm._ScreenManager, "CarSelection");
        // Waits for the screen's entry animations to finish before the store is opened over it.
        H.Step(1.5f);
        cars.OnSelectedEvent(H.Item(cars, "1_FreeCoinsBtn"));
        H.Step(0.1f);
        // Closes the store through OnBackButton here, and through the 2_BackBtn item for the track
        // screen below, so both ways of leaving are checked.
        H.Shown<StoreManager>(gm._otherScreenManager).OnBackButton();
        // After the store closes, the coin counter is back at the end position of its entry
        // animation, and the Play button pulses again.
        Assert.True(cars._CoinsValue.transform.position == cars._CoinsValue.GetComponent<MenuItemEntryAnim>()._EndPos);
        Assert.True(cars._PlayBtn.GetComponent<PostEntryScale>().enabled);
        CustomSelectionScreenHandler tracks = Load<CustomSelectionScreenHandler>(gm._ScreenManager, "CustomSelection");
        H.Step(1.5f);
        tracks.OnSelectedEvent(H.Item(tracks, "1_FreeCoinsBtn"));
        H.Step(0.1f);
        StoreManager store = H.Shown<StoreManager>(gm._otherScreenManager);
        store.OnSelectedEvent(H.Item(store, "2_BackBtn"));
        Assert.True(tracks._CoinText.transform.position == tracks._CoinText.GetComponent<MenuItemEntryAnim>()._EndPos);
    }

    [Fact]
    public void BestScore_AndAchievementThresholds()
    {
        GameManager gm = Drive();
        Func<int, string> check = distance =>
        {
            // Each check sets the distance, calls ChkForBestScore and returns what it logged.
            ScoreHandler.mScrScoreHandler.mfDistanceTravel = distance;
            return H.Log(gm.ChkForBestScore);
        };
        gm._PreviousBest = 2500;
        // 499 earns no achievement.
        Assert.DoesNotContain("Send_Achievement", check(499));
        string log = check(2500);
        // 2500 earns achievement 3 but not achievement 4.
        Assert.Contains("request: Send_Achievement 3", log);
        Assert.DoesNotContain("request: Send_Achievement 4", log);
        // 2500 only equals the best of 2500, so no new best is saved.
        Assert.False(PlayerPrefs.HasKey("PeriviousBest"));
        Assert.Contains("request: Send_Achievement 7", check(10000));
        // 10000 beats the best and is saved both to PlayerPrefs and to _PreviousBest.
        Assert.Equal(10000, PlayerPrefs.GetInt("PeriviousBest"));
        Assert.Equal(10000, gm._PreviousBest);
    }

    [Fact]
    public void GameOver_AfterResetDataReload_CountsCoinsAndScoreOnce()
    {
        GameManager gm = H.Level();
        MainMenuScreenHandler menu = H.Shown<MainMenuScreenHandler>(gm._ScreenManager);
        // ResetData rebuilds the level, so the menu is looked up again below through the new
        // static GameManager instance.
        menu.OnSelectedEvent(H.Item(menu, "4_ResetData"));
        H.Step(0.5f);
        menu = H.Shown<MainMenuScreenHandler>(GameManager._gameManagerInstance._ScreenManager);
        menu.OnSelectedEvent(H.Item(menu, "3_PlayBtn"));
        H.Step(3f);
        // 95.9 m gives 3 coins, since 95.9 / 30 rounds down to 3.
        ScoreHandler.mScrScoreHandler.mfDistanceTravel = 95.9f;
        string log = H.Log(EventManager.GameOverTrigger);
        Assert.Equal(3, DataHadler.TotalCoinCollected);
        // After the reload, game over must add the coins and send the score only once.
        Assert.Single(log.Split('\n'), l => l.StartsWith("request: Send_Score"));
    }

    [Fact]
    public void Checkpoints_GrowWithTheMultiplier_OnePerFrame()
    {
        GameManager gm = Drive();
        ChkPointManager points = UnityEngine.Object.FindObjectOfType<ChkPointManager>();
        DataHadler.Multiplier = 1;
        // Multiplier 1 and the next checkpoint at 200, with the distance already far past both
        // steps.
        points._CurrentChkPoint = 200;
        ScoreHandler.mScrScoreHandler.mfDistanceTravel = 5000;
        Host.Step(1f / 30f);
        // One frame moves the checkpoint forward by only one step, 200 → 2200, and raises the
        // multiplier to 2.
        Assert.Equal(2200, points._CurrentChkPoint);
        Assert.Equal(2, DataHadler.Multiplier);
        ScoreHandler.mScrScoreHandler.mfDistanceTravel = 5000;
        Host.Step(1f / 30f);
        // The next frame steps by 3000 at multiplier 2 (2200 → 5200) and announces it in the
        // NextMultiplier pop-up.
        Assert.Equal(5200, points._CurrentChkPoint);
        Assert.Equal(5200, DataHadler.NextMultiplier);
        Assert.Equal("NextMultiplier", gm._popUpScreen.CurrentScreenName);
        H.Step(1.5f);
        // The HUD shows multiplier 3 after the pop-up's 1.5 s.
        Assert.Equal("3", GamePlayScreenManager.instance._multiplierValue.text);
    }

    [Fact]
    public void FuelPickUp_IsCappedAtAFullTank()
    {
        Drive();
        Transform truck = CarController._ScrCarController.transform;
        // Picks the first fuel pickup that is active and still collectable.
        FuelCollectionHandler fuel = Host.SceneObjects().Select(o => o.GetComponent<FuelCollectionHandler>())
            .First(f => f != null && f.moveCollider && f.gameObject.activeInHierarchy);
        // 0.95 plus a pickup would pass 1, so the tank must stop between 0.99 and 1.
        DataHadler.RemainingFuel = 0.95f;
        fuel.transform.position = truck.position;
        Host.Step(1f / 30f);
        // The collected pickup stops being collectable.
        Assert.False(fuel.moveCollider);
        Assert.InRange(DataHadler.RemainingFuel, 0.99f, 1f);
    }

    [Fact]
    public void CoinPickUp_TouchedOnceCounted_CountsOnce_AndPulsesOnATallScreen()
    {
        // The pickup pulse is tested with a 1080-pixel-high screen set while the level is built.
        // The finally block puts the height back to 640 even if Drive throws.
        Screen.height = 1080;
        try
        {
            Drive();
        }
        finally
        {
            Screen.height = 640;
        }
        Transform truck = CarController._ScrCarController.transform;
        CoinCollectionHandler[] coins = Host.SceneObjects().Select(o => o.GetComponent<CoinCollectionHandler>()).Where(c => c != null).ToArray();
        // Picks a coin more than 20 units ahead of the truck, so that none has been touched yet.
        // All the others are then switched off so that only this one can count.
        CoinCollectionHandler coin = coins.First(c => c.moveCollider && c.gameObject.activeInHierarchy && c.transform.position.x > truck.position.x + 20);
        foreach (CoinCollectionHandler other in coins.Where(c => c != coin))
        {
            other.gameObject.SetActive(false);
        }
        // Gives the coin a trigger collider and enables it, so that the truck's touch registers.
        coin.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        coin.mbEnable = true;
        Vector3 scale = coin.transform.localScale;
        int counted = DataHadler.TotalCoinCollectedPerGame;
        coin.transform.position = truck.position;
        H.Step(0.5f);
        // Touched for 0.5 s, the coin still counts only once.
        Assert.Equal(counted + 1, DataHadler.TotalCoinCollectedPerGame);
        // On the tall screen the coin grows as it is collected.
        Assert.True(coin.transform.localScale.x > scale.x);
    }

    [Fact]
    public void CreateTruck_Again_ReplacesTheTruck_AndTheCameraFollowsTheNewOne()
    {
        GameManager gm = Drive();
        Transform first = CarController._ScrCarController.transform;
        // Builds a second truck while the first one is running.
        gm.CreateTruck();
        H.Step(0.1f);
        Transform target = Camera.main.GetComponent<CameraFallow>()._TargetObject;
        Assert.False(target == null);
        // The camera must follow the new truck, not the first one.
        Assert.NotSame(first, target);
    }

    [Fact]
    public void Truck_HitsCostLessWithResistance_FuelLastsLongerWithCapacity_AndAnEmptyTankCrashes()
    {
        // Seeded with damage resistance 1 and fuel capacity 1 for the first car.
        GameManager gm = Drive("Car0_DamageResistance 1;Car0_FuelCapacity 1");
        Transform truck = CarController._ScrCarController.transform;
        GameObject[] obstacles = Host.SceneObjects().Where(o => o.CompareTag("Obstacle") && o.activeInHierarchy).ToArray();
        obstacles[0].transform.position = truck.position;
        Host.Step(1f / 30f);
        // With resistance 1 a hit costs 0.17 health.
        Assert.Equal(0.83f, DataHadler.TruckHealth, 3);
        gm._Carmanager._Cars[0]._DamageResistance = 0;
        obstacles[1].transform.position = truck.position;
        Host.Step(1f / 30f);
        // With resistance 0 a hit costs 0.83 − 0.49 = 0.34, twice as much.
        Assert.Equal(0.49f, DataHadler.TruckHealth, 3);
        // All fuel pickups are switched off so that the tank only drains.
        foreach (FuelCollectionHandler fuel in Host.SceneObjects().Select(o => o.GetComponent<FuelCollectionHandler>()).Where(f => f != null))
        {
            fuel.gameObject.SetActive(false);
        }
        float x = truck.position.x, tank = DataHadler.RemainingFuel;
        H.Step(1f);
        // At capacity 1 the tank loses one unit per 600 units driven. For example, 60 units driven
        // cost 0.1.
        Assert.Equal((truck.position.x - x) / 600f, tank - DataHadler.RemainingFuel, 3);
        DataHadler.RemainingFuel = 0.001f;
        H.Step(0.5f);
        // A nearly empty tank runs dry within 0.5 s, which drops the health to 0 and opens
        // CrashedPopup.
        Assert.Equal(0f, DataHadler.TruckHealth);
        Assert.Equal("CrashedPopup", gm._otherScreenManager.CurrentScreenName);
    }

    [Theory]
    [InlineData(30f)]
    [InlineData(-30f)]
    public void Flips_CountPositiveInBothDirections_ByTheirSide(float degreesPerFrame)
    {
        Drive();
        Transform truck = CarController._ScrCarController.transform;
        DataHadler._TotalRotation = 0;
        MissionData.LeftRotationCount = 0;
        MissionData.RightRotationCoount = 0;
        // Lifted to height 40 so that the truck stays in the air while it turns.
        truck.position = new Vector3(truck.position.x, 40, 0);
        // Fourteen frames of 30° make 420°, one full turn and part of another, so exactly one flip
        // must count.
        for (int i = 0; i < 14; i++)
        {
            truck.Rotate(new Vector3(0, 0, degreesPerFrame));
            Host.Step(1f / 30f);
        }
        Assert.False(CarController._ScrCarController.IsGrounded);
        Assert.Equal(1, DataHadler._TotalRotation);
        // A positive turn counts as a left rotation, and a negative turn as a right one.
        Assert.Equal(degreesPerFrame > 0 ? 1 : 0, MissionData.LeftRotationCount);
        Assert.Equal(degreesPerFrame > 0 ? 0 : 1, MissionData.RightRotationCoount);
    }

    [Fact]
    public void RandomNumberGenerator_DrawsDistinctInRange()
    {
        UnityEngine.Random.InitState(3);
        RandomNumberGenerator generator = new RandomNumberGenerator();
        for (int i = 0; i < 50; i++)
        {
            // Five draws from 0 up to 15, where 15 itself is never drawn.
            int[] numbers = generator.NumberGenerator(0, 15, 5);
            Assert.Equal(5, numbers.Distinct().Count());
            Assert.All(numbers, n => Assert.InRange(n, 0, 14));
        }
        // Drawing five from a range of five must return each number once.
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, generator.NumberGenerator(0, 5, 5).OrderBy(n => n));
    }

    [Fact]
    public void PathHandler_RecyclesAHardSegmentOutsideTheLastFive_AndResetsIt()
    {
        Drive();
        PathHandler path = PathHandler._ScrPathHandlerInstance;
        // A bare transform stands in for the car, so its position alone decides when segments are
        // laid.
        Transform car = new GameObject("Probe").transform;
        path._Car = car;
        // Segments 0 to 4 are counted as already used.
        List<int> used = new List<int> { 0, 1, 2, 3, 4 };
        for (int count = 15; count < 35; count++)
        {
            foreach (Transform part in path._HardPathParts)
            {
                foreach (CoinCollectionHandler coin in part.GetComponentsInChildren<CoinCollectionHandler>())
                {
                    // Clears every coin's flag, so that the check at the end shows the reset put
                    // it back.
                    coin.moveCollider = false;
                }
            }
            // One unit short of the point where segment count is laid, nothing may be at its
            // position yet.
            car.position = new Vector3(path.PathLength * (count - 4) - 1, 0, 0);
            Host.Step(1f / 30f);
            Assert.DoesNotContain(path._HardPathParts, p => Mathf.Abs(p.position.x - path.PathLength * count) < 0.01f);
            // One unit past that point, a segment must be moved to PathLength × count.
            car.position = new Vector3(path.PathLength * (count - 4) + 1, 0, 0);
            H.Step(0.2f);
            int moved = Array.FindIndex(path._HardPathParts, p => Mathf.Abs(p.position.x - path.PathLength * count) < 0.01f);
            Assert.True(moved >= 0, "nothing laid at segment " + count);
            // The segment moved there must not be one of the last five used.
            Assert.DoesNotContain(moved, used.Skip(used.Count - 5));
            used.Add(moved);
            // Every coin on the moved segment can be collected again.
            Assert.All(path._HardPathParts[moved].GetComponentsInChildren<CoinCollectionHandler>(), c => Assert.True(c.moveCollider));
        }
    }

    [Fact]
    public void MusicSlider_NeverSaved_DraggedPastItsEnd_StopsThere()
    {
        float dragTo = 0.95f, fraction = 1f;
        // "FirstTime Done" skips the first-launch defaults, so no music value is saved before the
        // drag.
        GameManager gm = H.Level("FirstTime Done");
        gm._otherScreenManager.LoadScreen("Settings");
        HorozontalSlider slider = gm._otherScreenManager.GetComponentsInChildren<HorozontalSlider>().First(s => s.sliderType == HorozontalSlider.SliderType.music);
        H.Step(0.1f);
        Vector3 knob = slider.transform.position;
        // Mouse input is in pixels, so the knob's position is multiplied by the screen size. A
        // press on the knob, a move, then a release each take one frame.
        Input.SetMouse(true, new Vector3(knob.x * Screen.width, knob.y * Screen.height, 0));
        Host.Step(1f / 30f);
        // The drag goes to 95% of the screen width, past the right end of the track.
        Input.SetMouse(true, new Vector3(dragTo * Screen.width, knob.y * Screen.height, 0));
        Host.Step(1f / 30f);
        Input.SetMouse(false, Input.mousePosition);
        Host.Step(1f / 30f);
        // The knob stops at the right end of the track, which is saved as a fraction of 1.
        Assert.Equal(slider.rightTexture.transform.position.x, PlayerPrefs.GetFloat("music"), 3);
        Assert.Equal(fraction, PlayerPrefs.GetFloat("MUSICVALUE"), 3);
    }

    [Fact]
    public void RatingRequest_OnEveryFifthGameOverThatCollectedCoins()
    {
        GameManager gm = Drive();
        // Three game overs are already counted.
        DataHadler._GameOverCount = 3;
        Func<int, string> over = coins =>
        {
            DataHadler.TotalCoinCollectedPerGame = coins;
            return H.Log(() => { gm._ScreenManager.LoadScreen("GameOver"); H.Step(1f); });
        };
        // A game over with no coins collected is not counted and sends no rating request.
        Assert.DoesNotContain("RateApplication", over(0));
        Assert.DoesNotContain("RateApplication", over(1));
        // A game over with coins is counted, taking the count to 4.
        Assert.Equal(4, DataHadler._GameOverCount);
        // The fifth counted game over sends the rating request and resets the count to 0.
        Assert.Contains("request: RateApplication", over(2));
        Assert.Equal(0, DataHadler._GameOverCount);
    }

    [Fact]
    public void Billing_UnpaidChangesNothing_PaidAddsCoinsAndRemovesAds()
    {
        GameManager gm = H.Level();
        Load<StoreManager>(gm._otherScreenManager, "Store");
        DataHadler.TotalCoinCollected = 100;
        try
        {
            // Buying pack 2 without payment only sends StopLoadingScreen.
            string log = H.Log(() => gm.InAppCalling(2));
            Assert.Contains("request: StopLoadingScreen", log);
            Assert.Equal(100, DataHadler.TotalCoinCollected);
            // An unpaid "false" answer leaves the ads in place.
            gm.Receiver(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", "false");
            Assert.False(gm._IsRemoveAds);
            // The static payment flag is set back to false in the finally block, so that later
            // tests see unpaid billing again.
            ExternalInterfaceHandler._BillingPaid = true;
            log = H.Log(() => gm.InAppCalling(2));
            Assert.Contains("shop3000CoinPurchaseSuccessfull", log);
            // Pack 2 adds 3000 coins: 100 + 3000 = 3100, shown in the store at once.
            Assert.Equal(3100, DataHadler.TotalCoinCollected);
            Assert.Equal("3100", StoreManager.instance._CoinValue.text);
            gm.Receiver(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", "true");
            Assert.True(gm._IsRemoveAds);
            // A paid "true" answer removes the ads and saves ISADSRemoved 1.
            Assert.Equal(1, PlayerPrefs.GetInt("ISADSRemoved"));
        }
        finally
        {
            ExternalInterfaceHandler._BillingPaid = false;
        }
    }

    [Fact]
    public void FirstLaunch_SavesDefaults_LaterLaunchesKeepSavedValues()
    {
        // A level with no seed writes the first-launch defaults.
        H.Level();
        Assert.Equal("Done", PlayerPrefs.GetString("FirstTime"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("SFXVALUE"));
        Assert.Equal(0.71f, PlayerPrefs.GetFloat("music"));
        Assert.Equal(1, PlayerPrefs.GetInt("Path0_IsAvailable"));
        Assert.Equal(0, PlayerPrefs.GetInt("Crayon1_IsAvailable"));
        // The second truck starts with fuel capacity 2, and only the first truck's status is "On".
        Assert.Equal(2, PlayerPrefs.GetInt("CurFuelCapacityYellowMonster"));
        Assert.Equal("On", PlayerPrefs.GetString("CurCarStatusRedMonster"));
        Assert.Equal("Off", PlayerPrefs.GetString("CurCarStatusYellowMonster"));
        // With FirstTime set to Done the defaults are not written, so the seeded values remain.
        GameManager gm = H.Level("FirstTime Done;NFL LAUNCHED;MUSICVALUE 0.3;_IsTruckUnlock1 1;Path1_IsAvailable 1");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("MUSICVALUE"));
        Assert.False(PlayerPrefs.HasKey("Path0_IsAvailable") || PlayerPrefs.HasKey("CurFuelCapacityRedMonster"));
        Assert.True(gm._Carmanager._Cars[1]._IsAvailable);
        Assert.True(gm._Path[1]._IsAvailable);
        // Path 0 has no saved value in this seed, so it reads as unavailable.
        Assert.False(gm._Path[0]._IsAvailable);
    }
}
