/*
 * Drives the game end to end from scripted input. Each test builds a script of taps, holds, keys,
 * drags and waits, runs it with H.Run (optionally seeded with saved values written as "key value"
 * pairs joined by semicolons), then checks the printed output and the saved file it gets back.
 * H.After picks out the output that followed a given command, or its nth occurrence, so each
 * assertion sees only what that step caused. Screens are read from "screens:" lines with three
 * slots, platform calls from "request:" lines, and texts from "Screen/field" lines.
 */
using System.Linq;
using Xunit;

/// <summary>The jobs of "The start": the example run as a person does, one process per run.</summary>
public class JobTests
{
    /// <summary>
    /// H.Play followed by five quarter-second waits, 1.25 s of driving in all, so a later hold
    /// starts from the same point on every run that uses it.
    /// </summary>
    const string Kicker = H.Play + "wait 0.25\nwait 0.25\nwait 0.25\nwait 0.25\nwait 0.25\n";
    // Turned over in the air: the truck lands on its roof.
    const string Crash = Kicker + "hold RightPad 0.75\nwait 1\nwait 2\n";

    [Fact]
    public void Launch_ShowsSplashThenMenu_AndSavesFirstLaunchDefaults()
    {
        // Receives the saved-data file of the run so that its values can be read back with
        // H.Saved.
        string file;
        // Run with no seed, so the game sees no saved data and must write its first-launch
        // defaults itself.
        string output = H.Run(H.Start, null, out file);
        Assert.StartsWith("screens: Splash", output);
        // The menu comes only after the 5.5 s wait. Reading after that command keeps the Splash
        // lines out of the checks below.
        string menu = H.After(output, "wait 5.5");
        Assert.Contains("request: Show_FullScreen_Ads", menu);
        Assert.Contains("screens: MainMenu | empty | empty", menu);
        var saved = H.Saved(file);
        Assert.Equal("Done", saved["FirstTime"]);
        Assert.Equal("1", saved["MUSICVALUE"]);
        // Only the first track, first crayon and first truck start as available, each saved as
        // "1", while the next one of each is saved as "0".
        Assert.Equal("1", saved["Path0_IsAvailable"]);
        Assert.Equal("0", saved["Path1_IsAvailable"]);
        Assert.Equal("1", saved["Crayon0_IsAvailable"]);
        Assert.Equal("1", saved["_IsTruckUnlock0"]);
        Assert.Equal("0", saved["_IsTruckUnlock1"]);
        Assert.Equal("LAUNCHED", saved["NFL"]);
        Assert.Equal("1", saved["CurFuelCapacityRedMonster"]);
    }

    [Fact]
    public void MainMenu_ButtonsOpenTheirScreensAndRequests()
    {
        string file;
        // The seed gives 1200 coins. The buttons are tapped in one run so that each check below
        // can read just the part of the output that followed its own tap.
        string output = H.Run(H.Start + "tap 3_SelectCar\ntap 3_NextCarBtn\ntap 3_BackBtn\ntap 3_SettingsBtn\ntap 2_Back\ntap 1_FreeCoinsBtn\ntap 2_BackBtn\n"
            + "tap 3_LeatherBoard\ntap 3_Achievement\ntap 3_RemoveAds\ntap Sound_on\ntap Sound_off\ntap 2_UnlockBtn\ntap 3_SelectCar\ntap 3_BackBtn\n"
            + "tap 4_ResetData\nwait 1\ntap 3_PlayBtn\n", "CoinCollected 1200", out file);
        // The seeded 1200 coins are shown as soon as the menu is up.
        Assert.Contains("MainMenu/_CoinsValue \"1200\"", H.After(output, "wait 5.5"));
        Assert.Contains("screens: CarSelection | empty | empty", H.After(output, "tap 3_SelectCar"));
        Assert.Contains("screens: MainMenu | Settings | empty", H.After(output, "tap 3_SettingsBtn"));
        Assert.Contains("screens: MainMenu | Store | empty", H.After(output, "tap 1_FreeCoinsBtn"));
        Assert.Contains("request: Show_Score", H.After(output, "tap 3_LeatherBoard"));
        Assert.Contains("request: Show_Achievement", H.After(output, "tap 3_Achievement"));
        string removeAds = H.After(output, "tap 3_RemoveAds");
        // Remove Ads only sends the purchase request. No success message follows, because nothing
        // in this run pays for it.
        Assert.Contains("request: InAppNonConsumable 1", removeAds);
        Assert.DoesNotContain("RemoveAddsDirectPurchaseSuccessful", removeAds);
        // The toggles are crossed: tapping Sound_on turns the music off, and tapping Sound_off
        // turns it back on.
        Assert.Contains("music off", H.After(output, "tap Sound_on"));
        Assert.Contains("music on", H.After(output, "tap Sound_off"));
        // Unlocking the car browsed to earlier costs 500 of the 1200 coins, which leaves 700.
        Assert.Contains("MainMenu/_CoinsValue \"700\"", H.After(output, "tap 2_UnlockBtn"));
        // Reads after the second "tap 3_SelectCar": the newly unlocked car now shows its Play
        // button and has no lock title.
        string unlocked = H.After(output, "tap 3_SelectCar", 2);
        Assert.Contains("CarSelection/3_PlayBtn", unlocked);
        Assert.DoesNotContain("_LockTitle", unlocked);
        // ResetData is followed by "wait 1", and the counter then reads 0.
        Assert.Contains("MainMenu/_CoinsValue \"0\"", H.After(output, "wait 1"));
        Assert.Contains("screens: LoadingScreen", H.After(output, "tap 3_PlayBtn"));
        // No tap in the whole script may produce a "cannot:" line.
        Assert.DoesNotContain("cannot:", output);
        var saved = H.Saved(file);
        // ResetData removes the coin and ad keys from the save, but the first-launch marker stays
        // "Done".
        Assert.False(saved.ContainsKey("CoinCollected") || saved.ContainsKey("ISADSRemoved"));
        Assert.Equal("Done", saved["FirstTime"]);
    }

    [Fact]
    public void CarSelection_BrowsesUnlocksUpgradesAndRefuses()
    {
        string file;
        // Seeded with 700 coins and a damage resistance of 5 for the third car. The second
        // NextCarBtn reaches that third car, which is still locked.
        string output = H.Run(H.Start + "tap 3_SelectCar\ntap 3_NextCarBtn\ntap 3_UnlockBtn\ntap 2_DamageUpgradeBtn\ntap 2_FuelUpgradeBtn\n"
            + "tap 3_NextCarBtn\ntap 2_DamageUpgradeBtn\ntap 3_UnlockBtn\nwait 1\nkey Escape 0.1\ntap 3_PrevCarBtn\ntap 3_BackBtn\ntap 3_SelectCar\ntap 3_PlayBtn\n",
            "CoinCollected 700;Car2_DamageResistance 5", out file);
        string next = H.After(output, "tap 3_NextCarBtn");
        // The second car is locked and costs 500 to unlock.
        Assert.Contains("CarSelection/_UnlockCostValue \"500\"", next);
        Assert.Contains("CarSelection/3_UnlockBtn", next);
        // 700 − 500 = 200 coins remain after the unlock.
        Assert.Contains("CarSelection/_CoinsValue \"200\"", H.After(output, "tap 3_UnlockBtn"));
        // After one damage upgrade, the next level is shown as costing 80.
        Assert.Contains("CarSelection/_DamageResistanceUpgradeCostValue \"80\"", H.After(output, "tap 2_DamageUpgradeBtn"));
        Assert.Contains("CarSelection/_UnlockCostValue \"1000\"", H.After(output, "tap 3_NextCarBtn", 2));
        // The third car costs 1000, more than the coins left, so the UDontHaveCoins pop-up opens
        // in the third slot.
        Assert.Contains("screens: CarSelection | empty | UDontHaveCoins", H.After(output, "tap 3_UnlockBtn", 2));
        // On car selection, Escape asks the platform to quit the application.
        Assert.Contains("request: ApplicationQuit", H.After(output, "key Escape 0.1"));
        Assert.Contains("screens: MainMenu", H.After(output, "tap 3_BackBtn"));
        Assert.Contains("screens: CustomSelection", H.After(output, "tap 3_PlayBtn"));
        var saved = H.Saved(file);
        // The two upgrades together cost 200 − 110 = 90, and the failed unlock takes nothing.
        Assert.Equal("110", saved["CoinCollected"]);
        Assert.Equal("1", saved["_IsTruckUnlock1"]);
        Assert.Equal("0", saved["_IsTruckUnlock2"]);
        Assert.Equal("1", saved["Car1_DamageResistanceUpgrade"]);
        Assert.Equal("1", saved["Car1_FuelCapacityUpgrade"]);
        // Shown on a locked car at the top level, the damage upgrade sells nothing.
        Assert.Equal("5", saved["Car2_DamageResistance"]);
    }

    [Fact]
    public void CustomSelection_RefusesLockedPathAndPlays()
    {
        // No seed, so there are no coins. The second track is browsed to, fails to unlock, and the
        // first track is chosen again before Play.
        string output = H.Run(H.Start + "tap 3_SelectCar\ntap 3_PlayBtn\ntap 2_NextpathBtn\ntap 2_UnlockPath\nwait 1\ntap 2_PrevpathBtn\ntap 4_PlayBtn\n");
        // The second track costs 300 to unlock.
        Assert.Contains("CustomSelection/_PathUnlockCost \"300\"", H.After(output, "tap 2_NextpathBtn"));
        Assert.Contains("screens: CustomSelection | empty | UDontHaveCoins", H.After(output, "tap 2_UnlockPath"));
        string play = H.After(output, "tap 4_PlayBtn");
        Assert.Contains("screens: LoadingScreen", play);
        // Play loads the track that was selected last, the first one, whose texture is
        // PathTexture0.
        Assert.Contains("track [PathTexture0]", play);
    }

    [Fact]
    public void LoadingScreen_LeadsToGamePlayWithTutorial()
    {
        // Play goes straight from the main menu to the loading screen. The six half-second waits
        // give the load time to reach GamePlay.
        string output = H.Run(H.Start + "tap 3_PlayBtn\nwait 1\n" + string.Concat(Enumerable.Repeat("wait 0.5\n", 6)));
        Assert.Contains("screens: LoadingScreen", H.After(output, "wait 1"));
        Assert.Contains("screens: GamePlay", output);
        // A fresh run shows the tutorial pop-up over GamePlay.
        Assert.Contains("| TueTorialPopUp", output);
        Assert.Contains("coins RGBA(1.00, 0.92, 0.02", output);
    }

    [Fact]
    public void Driving_FlipsBoostsBrakesAndRepairs()
    {
        // The 1.75 s hold on RightPad in the air must give exactly one flip. The boost and
        // background buttons are tapped just after it.
        string output = H.Run(Kicker + "hold RightPad 1.75\ntap 2_ManualBoost\ntap BGControllerButton\n");
        Assert.Equal(1, H.Truck(H.After(output, "hold RightPad 1.75"), "flips"));
        // A manual boost must push the speed above 15.5.
        Assert.True(H.Truck(H.After(output, "tap 2_ManualBoost"), "speed") > 15.5f);
        Assert.Contains("Sky", H.After(output, "tap BGControllerButton"));
        // Braked before a kicker, the truck lands short, on a hard segment's obstacle.
        output = H.Run(H.Play + "wait 0.5\nkey Space 0.2\nhold LeftBreak 0.2\nwait 27.5\nkey Space 1\nwait 3\ntap 2_FullHealth\n");
        float cruise = H.Truck(H.After(output, "wait 0.5"), "speed");
        float braked = H.Truck(H.After(output, "key Space 0.2"), "speed");
        // The brake must take more than 2 off the cruising speed. The message shows both speeds if
        // it does not.
        Assert.True(braked < cruise - 2, cruise + " -> " + braked);
        // LeftBreak must take more than 2 off again, on top of the Space brake.
        Assert.True(H.Truck(H.After(output, "hold LeftBreak 0.2"), "speed") < braked - 2);
        // Reads after the second "wait 3" in the output: the landing has cost more than a tenth of
        // the health.
        Assert.True(H.Truck(H.After(output, "wait 3", 2), "health") < 0.9f);
        // 2_FullHealth puts the health back to exactly 1.
        Assert.Equal(1f, H.Truck(H.After(output, "tap 2_FullHealth"), "health"));
    }

    [Fact]
    public void Hud_ShowsDistanceBestHighScoreAndMultiplier()
    {
        // Seeded with a best of 40. The sixty 0.03 s waits print the meter often near the start,
        // and the later waits carry the run well past 200 m and the 40 m best.
        string output = H.Run(H.Play + "wait 1.5\n" + string.Concat(Enumerable.Repeat("wait 0.03\n", 60)) + "wait 6\n"
            + string.Concat(Enumerable.Repeat("wait 0.5\n", 12)), "PeriviousBest 40");
        Assert.Contains("GamePlay/_HighScoreValue \"40\"", output);
        // Collects every distance printed on a _CarMeter line, in order, by parsing the text
        // between the first pair of quotes.
        var meters = output.Split('\n').Where(l => l.StartsWith("  GamePlay/_CarMeter")).Select(l => int.Parse(l.Split('"')[1])).ToList();
        // There must be more than five readings, and the last must be at least 200.
        Assert.True(meters.Count > 5 && meters.Last() >= 200);
        // Comparing the list with a sorted copy of itself checks that the distance never goes
        // down.
        Assert.Equal(meters.OrderBy(m => m), meters);
        Assert.Contains("GamePlay/_CoinsValue \"15\"", output);
        // Passing the seeded best of 40 opens the HighstScorePopUp.
        Assert.Contains("| HighstScorePopUp", output);
        // After the first checkpoint the multiplier is 2 and the next checkpoint is at 2200.
        Assert.Contains("NextMultiplier/_NextMultiplier \" Next Multiplier At:2200\"", output);
        Assert.Contains("GamePlay/_multiplierValue \"2\"", output);
    }

    [Fact]
    public void Track_KeepsComingWithCoinsAndFuel()
    {
        // Forty-five seconds of driving with no input.
        string output = H.Run(H.Play + string.Concat(Enumerable.Repeat("wait 1\n", 45)));
        var trucks = output.Split('\n').Where(l => l.StartsWith("  truck ")).ToList();
        // Reads the last truck line: the truck is more than 600 along the track and still above
        // zero height.
        Assert.True(H.Truck(trucks.Last(), "x") > 600);
        Assert.True(H.Truck(trucks.Last(), "y") > 0);
        // In 45 s of driving the truck takes no damage.
        Assert.Contains("health 1.00", trucks.Last());
        var fuel = trucks.Select(t => H.Truck(t, "fuel")).ToList();
        // Pairs each fuel reading with the one before it. At least one rise of more than 0.03
        // shows that a fuel pickup was collected, since burning fuel only lowers it.
        Assert.Contains(fuel.Skip(1).Select((f, i) => f - fuel[i]), d => d > 0.03f);
        var coins = output.Split('\n').Where(l => l.StartsWith("  GamePlay/_CoinsValue")).Select(l => int.Parse(l.Split('"')[1])).ToList();
        // More than 10 coins are collected during the run.
        Assert.True(coins.Last() > coins.First() + 10);
    }

    [Fact]
    public void CrashAndContinue_StoreAndBackKey_RefusesWithoutCoinsAndRevivesWithThem()
    {
        // With no coins, the store is opened from Continue and closed, the revive is refused,
        // Escape leads to GameOver, and the store is opened and closed again from there.
        string output = H.Run(Crash + "tap 1_FreeCoinsBtn\ntap 2_BackBtn\ntap 2_YesBtn\nwait 1\nkey Escape 0.1\ntap 1_FreeCoinsBtn\ntap 2_BackBtn\n");
        Assert.Contains("| CrashedPopup |", output);
        // Two seconds after the crash, the Continue offer is shown.
        string shown = H.After(output, "wait 2");
        Assert.Contains("| Continue |", shown);
        // Two seconds in, the countdown shows 9. The first revive costs 500.
        Assert.Contains("Continue/_Timer \"9\"", shown);
        Assert.Contains("Continue/_ContinueCostValue \"500\"", shown);
        // Leaving the store opened from Continue returns to GamePlay with Continue still in the
        // second slot.
        Assert.Contains("screens: GamePlay | Continue | empty", H.After(output, "tap 2_BackBtn"));
        // With 0 coins against a price of 500, Yes only opens UDontHaveCoins.
        Assert.Contains("| UDontHaveCoins", H.After(output, "tap 2_YesBtn"));
        // Escape on the Continue offer turns it down and goes to GameOver.
        Assert.Contains("screens: GameOver", H.After(output, "key Escape 0.1"));
        // Opened from GameOver, the store goes back to GameOver.
        Assert.Contains("screens: GameOver | empty | empty", H.After(output, "tap 2_BackBtn", 2));
        string file;
        // A second run, seeded with 600 coins, so the 500 revive can be paid.
        output = H.Run(Crash + "tap 2_YesBtn\nwait 0.5\n", "CoinCollected 600", out file);
        Assert.Contains("screens: GamePlay | empty", H.After(output, "tap 2_YesBtn"));
        string revived = H.After(output, "wait 0.5");
        // The revived truck is back on the ground with full health.
        Assert.Contains("grounded health 1.00", revived);
        // 600 − 500 = 100 coins are saved.
        Assert.Equal("100", H.Saved(file)["CoinCollected"]);
    }

    [Fact]
    public void GameOver_SendsScoreSavesCoinsAndBest_ThenRestartsOrGoesHome()
    {
        string file;
        // Seeded with 10 coins. The revive is turned down, and Restart is tapped on GameOver.
        string output = H.Run(Crash + "tap 2_NoBtn\ntap 3_RestartBtn\n", "CoinCollected 10", out file);
        string over = H.After(output, "tap 2_NoBtn");
        // The score is the number after the 20-character prefix "request: Send_Score ".
        int score = int.Parse(over.Split('\n').First(l => l.StartsWith("request: Send_Score ")).Substring(20));
        // A score above 30 that is not a multiple of 30 makes the coin check below also test that
        // the division rounds down.
        Assert.True(score > 30 && score % 30 != 0);
        var saved = H.Saved(file);
        // One coin is earned for each full 30 of score, added to the seeded 10. For example, a
        // score of 95 saves 10 + 3 = 13.
        Assert.Equal((10 + score / 30).ToString(), saved["CoinCollected"]);
        // The previous best was unset, so any score becomes the new best.
        Assert.Equal(score.ToString(), saved["PeriviousBest"]);
        string restarted = H.After(output, "tap 3_RestartBtn");
        Assert.Contains("screens: GamePlay", restarted);
        // Restart puts the truck back near the start, below x 8.
        Assert.True(H.Truck(restarted, "x") < 8);
        // Both the Menu button and Escape must leave GameOver for the main menu.
        foreach (string home in new[] { "tap 3_MenuBtn", "key Escape 0.1" })
        {
            // With a best of 9999 this score is not a new best, yet GameOver still shows it and
            // sends it.
            output = H.Run(Crash + "tap 2_NoBtn\n" + home + "\nwait 1.5\n", "PeriviousBest 9999");
            over = H.After(output, "tap 2_NoBtn");
            Assert.Contains("GameOver/_ScoreValue \"" + over.Split('\n').First(l => l.StartsWith("request: Send_Score ")).Substring(20) + "\"", over);
            Assert.Contains("screens: MainMenu", H.After(output, "wait 1.5"));
        }
    }

    [Fact]
    public void Pause_ResumesRestartsGoesHomeAndSavesControl()
    {
        string file;
        // Pause, switch to tilt control, resume, pause and resume again with Escape, then restart,
        // and finally go home from pause.
        string output = H.Run(H.Play + "wait 2\ntap 1_PauseBtn\ntap 2_TiltControl\ntap 2_ResumeBtn\nkey Escape 0.1\nkey Escape 0.1\n"
            + "tap 1_PauseBtn\ntap 2_RestartBtn\ntap 1_PauseBtn\ntap 2_HomeBtn\nwait 1\n", null, out file);
        Assert.Contains("screens: GamePlay | Pause", H.After(output, "tap 1_PauseBtn"));
        Assert.Contains("screens: GamePlay | empty", H.After(output, "tap 2_ResumeBtn"));
        // The first Escape opens Pause.
        Assert.Contains("screens: GamePlay | Pause", H.After(output, "key Escape 0.1"));
        // The second Escape closes Pause again.
        Assert.Contains("screens: GamePlay | empty", H.After(output, "key Escape 0.1", 2));
        string restarted = H.After(output, "tap 2_RestartBtn");
        Assert.Contains("screens: GamePlay | empty", restarted);
        // Restarting from pause puts the truck back near the start.
        Assert.True(H.Truck(restarted, "x") < 8);
        Assert.Contains("screens: MainMenu", H.After(output, "wait 1"));
        // Tapping TiltControl in pause is saved as Control 1.
        Assert.Equal("1", H.Saved(file)["Control"]);
    }

    [Fact]
    public void Store_ShowsPricesAndUnpaidBillingChangesNothing()
    {
        string file;
        // Seeded with 70 coins. A coin pack is tapped but never paid for.
        string output = H.Run(H.Start + "tap 1_FreeCoinsBtn\ntap 2_Coin1Btn\ntap 2_BackBtn\n", "CoinCollected 70", out file);
        string store = H.After(output, "tap 1_FreeCoinsBtn");
        // Pack prices are shown with a "$ " prefix, and the first pack gives 1000 coins.
        Assert.Contains("Store/_CoinPurchaseCost0 \"$ 0.99\"", store);
        Assert.Contains("Store/_CoinPurchaseValue0 \"1000\"", store);
        Assert.Contains("Store/_CoinPurchaseCost5 \"$ 19.99\"", store);
        string buy = H.After(output, "tap 2_Coin1Btn");
        Assert.Contains("request: InAppConsumable 1", buy);
        // An unpaid purchase does not change the store's coin text.
        Assert.DoesNotContain("_CoinValue", buy);
        Assert.Contains("screens: MainMenu | empty | empty", H.After(output, "tap 2_BackBtn"));
        // The seeded 70 coins are saved unchanged.
        Assert.Equal("70", H.Saved(file)["CoinCollected"]);
    }

    [Fact]
    public void Settings_SlidersSaveAndApply_BackAndEscapeClose()
    {
        // Halfway and a quarter of the way along the scene's track.
        HorozontalSlider slider = H.Level()._otherScreenManager._Screens.First(s => s.name == "Settings").GetComponentInChildren<HorozontalSlider>();
        // The slider's track runs between the x positions of its left and right textures.
        float left = slider.leftTexture.transform.position.x, right = slider.rightTexture.transform.position.x;
        float half = left + (right - left) / 2, quarter = left + (right - left) / 4;
        // InvariantCulture makes the number use a point as the decimal separator in the drag
        // command, whatever the machine's locale.
        string music = "drag musicSlider " + half.ToString(System.Globalization.CultureInfo.InvariantCulture);
        string sfx = "drag sfxSlider " + quarter.ToString(System.Globalization.CultureInfo.InvariantCulture);
        string file;
        string output = H.Run(H.Start + "tap 3_SettingsBtn\ntap 2_Back\ntap 3_SettingsBtn\n" + music + "\n" + sfx + "\ndrag CaliBerationSlider 0.3\n"
            + "key Escape 0.1\n", null, out file);
        Assert.Contains("screens: MainMenu | Settings", H.After(output, "tap 3_SettingsBtn"));
        string back = H.After(output, "tap 2_Back");
        Assert.Contains("screens: MainMenu | empty", back);
        // Opening Settings and going back, with nothing moved, sends no music or sound change.
        Assert.DoesNotContain("music", back);
        Assert.DoesNotContain("sound", back);
        // A drag to the middle of the track gives music at 0.50, and a drag to a quarter gives
        // sound at 0.25.
        Assert.Contains("music on 0.50", H.After(output, music));
        Assert.Contains("sound 0.25", H.After(output, sfx));
        Assert.Contains("screens: MainMenu | empty", H.After(output, "key Escape 0.1"));
        var saved = H.Saved(file);
        // "music" stores the knob's position on the track, while MUSICVALUE stores the fraction
        // 0.5.
        Assert.Equal(half, float.Parse(saved["music"], System.Globalization.CultureInfo.InvariantCulture), 3);
        Assert.Equal(0.5f, float.Parse(saved["MUSICVALUE"], System.Globalization.CultureInfo.InvariantCulture), 3);
        Assert.Equal(0.3f, float.Parse(saved["CaliberationValue"], System.Globalization.CultureInfo.InvariantCulture), 3);
    }

    [Fact]
    public void SavedData_SurvivesARestart()
    {
        string file;
        // The first run unlocks the second car with 700 coins, leaving 200, and writes the save
        // file.
        H.Run(H.Start + "tap 3_SelectCar\ntap 3_NextCarBtn\ntap 3_UnlockBtn\n", "CoinCollected 700", out file);
        // The second run starts from that file alone.
        string output = H.Exec(H.Start + "tap 3_SelectCar\n", file);
        Assert.Contains("MainMenu/_CoinsValue \"200\"", H.After(output, "wait 5.5"));
        string car = H.After(output, "tap 3_SelectCar");
        Assert.Contains("CarSelection/3_PlayBtn", car);
        // The unlocked car shows no Unlock button after the restart.
        Assert.DoesNotContain("3_UnlockBtn", car);
    }
}
