/*
 * Each test resets the game with Play.Start. Its arguments are a scene index (0 opens on the
 * splash, 1 on the level and its menu, 2 on the shop), the PlayerPrefs as space-separated
 * key=value pairs, and an optional seed. Play.Run then feeds commands such as wait, press, swipe,
 * tap and background, and returns what was printed meanwhile; the tests search that text for ad,
 * scene and service lines. Results are read back through PlayerPrefs, named scene objects, UI
 * texts and animator states. Waits add up, so the points where a test splits its Run calls mark
 * time windows.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, through the example's scenes and commands.
/// </summary>
public class GameTests
{
    [Fact]
    public void StartUpGrantsCoinsOnceRequestsAdsFadesSignsInAndLoadsTheLevel()
    {
        // With no firsttime key, the first start grants 500 coins. sound=1 means muted, which is
        // why the listener is paused, and the stored ads=2 comes back as 0.
        Play.Start(0, "sound=1 ads=2 highestdist=120");
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
        Assert.True(AudioListener.pause);
        // No ad request is printed in the first 0.25 s, and exactly five are printed between 0.25
        // and 0.35 s.
        Assert.DoesNotContain("ad requested", Play.Run("wait 0.25"));
        Assert.Equal(5, Play.Run("wait 0.1").Split("ad requested").Length - 1);
        Play.Run("wait 3.9");
        // At 4.25 s the splash fade is about halfway, and by 4.75 s the image has switched to the
        // game splash.
        Assert.InRange(Play.Find<splashScript>().canvasFade.alpha, 0.4f, 0.6f);
        Play.Run("wait 0.5");
        Assert.Equal("gamesplash", Play.Find<splashScript>().image.overrideSprite.name);
        Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
        // Sign-in happens between 4.75 s and 8.35 s, and the level loads between 8.35 s and 8.95
        // s.
        Assert.DoesNotContain("scene loaded", Play.Run("wait 3.6"));
        Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
        Assert.Contains("scene loaded: level", Play.Run("wait 0.6"));
        // The stored best distance of 120 is reported to the leaderboard once the player is signed
        // in.
        Assert.Contains("leaderboard: [LEADERBOARD_ID_DISTANCE, 120]", Play.Output(Social.ShowLeaderboardUI));

        // With firsttime=1 the 500-coin grant is skipped and the stored 7 stays.
        Play.Start(0, "firsttime=1 coins=7");
        Assert.Equal(7, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void StartingARunBindsTheSelectedCarsScriptAndTapStartsItInGearOne()
    {
        // carselect=13 must bind PlayerMovement5 on the car. The leftover tempdist of 77 is
        // cleared on start, and sound=1 shows the off sprite.
        Play.Start(1, "carselect=13 firsttimecollect=1 tempdist=77 sound=1");
        var manager = Play.Find<GameManager>();
        Assert.Same(Play.Car.GetComponent<PlayerMovement5>(), manager.player5);
        Assert.Equal(0, PlayerPrefs.GetInt("tempdist"));
        Assert.Equal("soundoff", manager.sound.image.overrideSprite.name);
        Assert.False(manager.player5.allowtoplay);
        // The car stays idle until TapToContinue is pressed. 0.1 s later it runs at speed 2, and
        // the tap panel has played its leave animation.
        Play.Run("press TapToContinue", "wait 0.1");
        Assert.True(manager.player5.allowtoplay);
        Assert.Equal(2, manager.player5.speed);
        Assert.Equal("taptocontinuego", Play.State("TapToContinue"));
    }

    [Fact]
    public void DrivingSwipesChangeLaneAndGearAndTheTextsFollow()
    {
        // firsttimecollect=1 skips the first-run help, which would otherwise pause the game
        // partway into the run.
        Play.Start(1, "firsttimecollect=1");
        PlayerMovement car = Play.Find<GameManager>().player0;
        // One left swipe moves one lane, to x = -0.7.
        Play.Run("press TapToContinue", "swipe left", "tap", "wait 0.3");
        Assert.Equal(-0.7f, Play.Car.transform.position.x, 2);
        // The right swipe brings the car back to x = 0, and the up swipe shifts to gear 2: speed
        // 4.5, pitch 0.14 and 100 kmp.
        Play.Run("swipe right", "swipe up", "wait 0.5");
        Assert.Equal(0f, Play.Car.transform.position.x, 2);
        Assert.Equal(4.5f, car.speed);
        Assert.Equal("2", Play.Text("GearText"));
        Assert.Equal(0.14f, car.audioCar.pitch);
        Assert.Equal("100 kmp", Play.Text("SpeedText"));
        // Back in gear 1 after the down swipe, the speed text reads 44 kmp.
        Play.Run("swipe down", "wait 0.5");
        Assert.Equal("1", Play.Text("GearText"));
        Assert.Equal("44 kmp", Play.Text("SpeedText"));
        // DistText is the car's z plus 2.5, truncated, so z = 10.3 gives 12. With no earlier best,
        // that value is also saved as highestdist.
        int distance = (int)(Play.Car.transform.position.z + 2.5f);
        Assert.Equal(distance.ToString(), Play.Text("DistText"));
        Assert.Equal(distance, PlayerPrefs.GetInt("highestdist"));
    }

    [Fact]
    public void TheRoadGrowsAheadAndTheDestroyerClearsItBehind()
    {
        // Seed 9 fixes the random layout of road, coins and traffic, so exact positions can be
        // asserted.
        Play.Start(1, "firsttimecollect=1", seed: 9);
        Play.Run("press TapToContinue", "wait 1.2");
        // After 1.2 s the road pieces sit at 20-unit steps from z = 0, one coin is at z = 13, and
        // traffic appears from z = 20 on.
        Assert.Equal(new[] { 0f, 20f, 40f }, Play.Named("Way").Select(way => way.transform.position.z));
        Assert.Contains(Play.Named("Coin"), coin => coin.transform.position.z == 13);
        Assert.Contains(EngineHost.SceneObjects, traffic => traffic.name.StartsWith("Traffic") && traffic.transform.position.z >= 20);
        GameObject coinSpin = Play.Named("Coin")[0];
        Quaternion turn = coinSpin.transform.localRotation;
        // After three up swipes and 5.5 s more, the coin has turned, the sky texture offset tracks
        // Time.time × 10.5 to three decimals, and the car is still driving.
        Play.Run("swipe up", "swipe up", "swipe up", "wait 5.5");
        Assert.NotEqual(turn, coinSpin.transform.localRotation);
        Assert.Equal(Time.time * 10.5f, Play.Named("Sky")[0].GetComponent<Renderer>().material.mainTextureOffset.y, 3);
        Assert.True(Play.Find<GameManager>().player0.allowtoplay);
        // The destroyer follows 22.5 behind the car and has removed the road piece at z = 0. The
        // petrol pickup ahead is at z = 58.
        Assert.Equal(Play.Car.transform.position.z - 22.5f, Play.Named("Destroyer")[0].transform.position.z, 0);
        Assert.DoesNotContain(Play.Named("Way"), way => way.transform.position.z == 0);
        Assert.Equal(58, GameObject.FindGameObjectWithTag("petrol").transform.position.z);
        // No two traffic cars were spawned on the same spot.
        Vector3[] traffic = EngineHost.SceneObjects.Where(car => car.name.StartsWith("Traffic")).Select(car => car.transform.position).ToArray();
        Assert.Equal(traffic.Length, traffic.Distinct().Count());
    }

    [Fact]
    public void ACoinCountsAtOnceAndPetrolRefillsTheTank()
    {
        Play.Start(1, "firsttimecollect=1 coins=10");
        PlayerMovement car = Play.Find<GameManager>().player0;
        Play.Run("press TapToContinue");
        // p is set to 8 so the low flag is on before the coin and then the petrol are reached.
        car.p = 8;
        Play.Spawn(road => road.coinsGameOb, 0, -1.5f);
        Play.Spawn(road => road.petrol, 0, -0.5f);
        Play.Run("wait 0.3");
        // The coin is counted within 0.3 s, taking coins from 10 to 11, while p is still low. By
        // 0.9 s the petrol has lifted p into 34.5 to 35 and cleared the low flag.
        Assert.Equal(11, PlayerPrefs.GetInt("coins"));
        Assert.Equal("11", Play.Text("CoinsText"));
        Assert.True(Play.Named("FuelMeter")[0].GetComponent<Animator>().GetBool("low"));
        Play.Run("wait 0.6");
        Assert.InRange(car.p, 34.5f, 35);
        Assert.False(Play.Named("FuelMeter")[0].GetComponent<Animator>().GetBool("low"));
    }

    [Fact]
    public void FuelDrainsWarnsLowAndTheRefuelOfferSellsOrEndsTheRun()
    {
        Play.Start(1, "firsttimecollect=1 coins=60");
        PlayerMovement car = Play.Find<GameManager>().player0;
        Play.Run("press TapToContinue", "wait 1");
        // One second of driving leaves p at 34, to one decimal.
        Assert.Equal(34, car.p, 1);
        // Just above 10, the warning shows and the alert sound is unmuted within 0.1 s.
        car.p = 10.02f;
        Play.Run("wait 0.1");
        Assert.Equal(1, Play.Named("LowFuel")[0].GetComponent<CanvasGroup>().alpha);
        Assert.False(Play.Find<GameManager>().audioalert.mute);
        // Just above 2, the game stops at timeScale 0 and the refuel offer opens.
        car.p = 2.02f;
        Play.Run("wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("pausepanelcome", Play.State("PetrolOffer"));
        // The petrol ad is printed in the second 0.3 s window, not the first, even though
        // timeScale is 0.
        Assert.DoesNotContain("YOUR_PETROL_AD_ID", Play.Run("wait 0.3"));
        Assert.Contains("YOUR_PETROL_AD_ID", Play.Run("wait 0.3"));
        // Buying costs 50 coins (60 down to 10), sets p to about 25, resumes time and hides the
        // warning.
        Play.Run("press YesPetrol", "wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        Assert.Equal(25, car.p, 0);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Play.Named("LowFuel")[0].GetComponent<CanvasGroup>().alpha);

        PlayerPrefs.SetInt("coins", 60);
        car.p = 2.02f;
        // Refusing the refuel ends the run, and the menu comes in within 1.2 s.
        Play.Run("wait 0.1", "press NoPetrol", "wait 1.2");
        Assert.False(car.allowtoplay);
        Assert.Equal("menupagecome", Play.State("MenuPanel"));
    }

    [Fact]
    public void CrashingIntoTheCopCarOrLeavingTheRoadEndsTheRun()
    {
        Play.Start(1, "firsttimecollect=1");
        Play.Run("press TapToContinue");
        // Hitting carwith[4] ends the run at once with a blast and a wreck.
        Play.Spawn(road => road.carwith[4], 0, -2.2f);
        Play.Run("wait 0.1");
        Assert.False(Play.Find<GameManager>().player0.allowtoplay);
        Assert.True(Play.Named("Blast")[0].activeSelf);
        Assert.NotEmpty(Play.Named("Wreck"));
        Play.Run("wait 0.8");
        // The menu is not yet in at 0.9 s after the crash, but it is in by 1.1 s.
        Assert.Null(Play.State("MenuPanel"));
        Play.Run("wait 0.2");
        Assert.Equal("menupagecome", Play.State("MenuPanel"));

        Play.Start(1, "firsttimecollect=1");
        // Four left swipes take the car past x = -2.3, off the road. The splash appears 0.6 to the
        // car's left, and the menu follows within 1 s.
        Play.Run("press TapToContinue", "swipe left", "swipe left", "swipe left", "swipe left", "wait 0.3");
        float x = Play.Car.transform.position.x;
        Assert.True(x < -2.3f);
        Assert.Equal(x - 0.6f, Play.Named("WaterSplash")[0].transform.position.x, 2);
        Play.Run("wait 1");
        Assert.Equal("menupagecome", Play.State("MenuPanel"));
    }

    [Fact]
    public void GameOverAddsTheTruncatedBonusShowsTheMenuAndReportsAchievements()
    {
        // highestdist=5000 together with driving car18 is what earns the four achievements checked
        // at the end.
        Play.Start(1, "firsttimecollect=1 coins=100 highestdist=5000 car18=1 carselect=18");
        Social.localUser.Authenticate(success => { });
        Play.Run("press TapToContinue");
        // At z = 1231.5 the car's distance is 1234. The tree copy placed on the car ends the run.
        Play.Car.transform.position = new Vector3(0, 0, 1231.5f);
        Play.Run("wait 0.1");
        UnityEngine.Object.Instantiate(Play.Named("TreeLeft")[0], Play.Car.transform.position, Quaternion.identity);
        string output = Play.Run("wait 1.6");
        // The 246 bonus is added to the 100 coins, giving 346 in prefs and on the menu.
        Assert.Equal("246", Play.Text("BonusText"));
        Assert.Equal(346, PlayerPrefs.GetInt("coins"));
        Assert.Equal("346", Play.Text("MenuCoinsText"));
        Assert.Equal("menupagecome", Play.State("MenuPanel"));
        Assert.Contains("YOUR_RESULT1_AD_ID", output);
        Assert.Contains("[ACHIEVEMENT_ID_CAR_18, 200], [ACHIEVEMENT_ID_DIST_1000, 200], [ACHIEVEMENT_ID_DIST_2000, 200], [ACHIEVEMENT_ID_DIST_5000, 200]", Play.Run("press AchievementButton"));
    }

    [Fact]
    public void PauseFreezesTheGameUntilResumeAndBackgroundingPausesOnlyDuringPlay()
    {
        Play.Start(1, "firsttimecollect=1");
        // Backgrounding before the run starts does not pause the game.
        Play.Run("background");
        Assert.Null(Play.State("PausePanel"));
        Play.Run("press TapToContinue", "press PauseGame");
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal("pausepanelcome", Play.State("PausePanel"));
        // The pause ad prints within 1.1 s of pausing.
        Assert.Contains("YOUR_PAUSE_AD_ID", Play.Run("wait 1.1"));
        Play.Run("press ResumeGame");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.True(Play.Find<GameManager>().player0.allowtoplay);
        // Backgrounding during play pauses the game. A second backgrounding while already paused
        // prints no new ad.
        Play.Run("background");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("pausepanelcome", Play.State("PausePanel"));
        Play.Run("wait 1.1");
        Assert.DoesNotContain("YOUR_PAUSE_AD_ID", Play.Run("background", "wait 1.1"));
    }

    [Fact]
    public void FirstRunHelpShowsTwoPagesThenNeverAgain()
    {
        // firsttimecollect=0 makes the help run. The first page pauses by 1.2 s and OK resumes.
        // The second page, the petrol help, pauses again within 1.1 s, and its OK stores
        // firsttimecollect=1.
        Play.Start(1, "firsttimecollect=0");
        Play.Run("press TapToContinue", "wait 1.2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("pausepanelcome", Play.State("HelpPanel"));
        Play.Run("press OKhelp");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("pausepanelgo", Play.State("HelpPanel"));
        Play.Run("wait 1.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("pausepanelcome", Play.State("HelpPanel"));
        Assert.Equal("petrolhelp", Play.Find<GameManager>().helpImage.overrideSprite.name);
        Play.Run("press OKhelp");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("firsttimecollect"));
    }

    [Fact]
    public void TheVolumeButtonFlipsTheSettingTheSpriteAndTheListener()
    {
        Play.Start(1);
        // Sound 1 means off, so the first press mutes and the second turns sound back on.
        Play.Run("press VolumeButton");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundoff", Play.Find<GameManager>().sound.image.overrideSprite.name);
        Assert.True(AudioListener.pause);
        Play.Run("press VolumeButton");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundon", Play.Find<GameManager>().sound.image.overrideSprite.name);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void TheAchievementsAndLeaderboardButtonsSignInReportAndShow()
    {
        Play.Start(1, "highestdist=2500 coins=10");
        // Pressing the button signs in first. A best of 2500 earns the 1000 and 2000 distance
        // achievements but not the 5000 one, and the trailing newline checks that no other entry
        // follows.
        string output = Play.Run("press AchievementButton");
        Assert.Contains("signed in", output);
        Assert.Contains("achievements: [ACHIEVEMENT_ID_DIST_1000, 200], [ACHIEVEMENT_ID_DIST_2000, 200]" + System.Environment.NewLine, output);
        Assert.Contains("leaderboard: [LEADERBOARD_ID_DISTANCE, 2500]", Play.Run("press Leaderboardbutton"));
    }

    [Fact]
    public void ShareSendsAPlainTextIntent()
    {
        Play.Start(1);
        string output = Play.Run("press shareButton");
        // The share button prints a send intent of plain-text type, with subject and text extras.
        Assert.Contains("action=android.content.Intent.ACTION_SEND type=text/plain android.content.Intent.EXTRA_SUBJECT=", output);
        Assert.Contains("android.content.Intent.EXTRA_TEXT=check this out", output);
    }

    [Fact]
    public void TheMenuReplaysOpensTheShopAndQuits()
    {
        Play.Start(1);
        // A tempdist left in prefs is cleared when PlayGame reloads the level.
        PlayerPrefs.SetInt("tempdist", 50);
        Assert.Contains("scene loaded: level", Play.Run("press PlayGame", "wait 0.1"));
        Assert.Equal(0, PlayerPrefs.GetInt("tempdist"));
        Assert.Contains("scene loaded: shop", Play.Run("press shopButton"));
        Play.Start(1);
        // Commands.Run gives false for the power button, which quits the application.
        Assert.False(Commands.Run("press PowerButton"));
        Assert.True(Application.isQuitting);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void SmartTrafficHonksAndChangesLaneForThePlayersCar(int smartCar)
    {
        Play.Start(1, "firsttimecollect=1");
        Play.Run("press TapToContinue");
        // Depending on the turn its animator picked, the smart car ends at -0.7 after carturnleft
        // or at 0.7 otherwise, and the player keeps driving.
        GameObject traffic = Play.Spawn(road => road.carwith[smartCar], 0, -6);
        Play.Run("wait 0.5");
        Assert.Equal(traffic.GetComponent<Animator>().state == "carturnleft" ? -0.7f : 0.7f, traffic.transform.position.x, 2);
        Assert.True(Play.Find<GameManager>().player0.allowtoplay);
    }

    [Fact]
    public void TrafficDrivesAheadLeavesAWreckWhenHitAndSplashesOffTheRoad()
    {
        Play.Start(1, "firsttimecollect=1");
        // Traffic moves even before the run starts: from z = 5 to 7.5 in one second.
        GameObject slow = Play.Spawn(road => road.car[0], 1.4f, 5);
        Play.Run("wait 1");
        Assert.Equal(7.5f, slow.transform.position.z, 1);
        // A car spawned off the road at x = -2.5 is removed within 0.1 s, and its splash appears
        // at -3.1, 0.6 further out.
        GameObject offRoad = Play.Spawn(road => road.carwith[2], -2.5f, 10);
        Play.Run("wait 0.1");
        Assert.DoesNotContain(offRoad, EngineHost.SceneObjects);
        Assert.Equal(-3.1f, Play.Named("WaterSplash")[0].transform.position.x, 1);
        Play.Run("press TapToContinue");
        // Once the run has started, a plain car hit by the player is removed and leaves a wreck.
        GameObject hit = Play.Spawn(road => road.car[1], 0, -2.2f);
        Play.Run("wait 0.1");
        Assert.DoesNotContain(hit, EngineHost.SceneObjects);
        Assert.NotEmpty(Play.Named("Wreck"));
    }

    [Fact]
    public void TheShopBrowsesVehiclesWithinItsRangeAndTheSwipeHintGoesAfterTheFirstChange()
    {
        // The shop opens on the first vehicle, showing 300 coins, the swipe hint, and bars of 0.4,
        // 0.5 and 0.2.
        Play.Start(2, "coins=300");
        Assert.True(Play.Named("SwipeHint")[0].activeSelf);
        Assert.Equal("300", Play.Text("ShopCoinsText"));
        Assert.Equal(new[] { 0.4f, 0.5f, 0.2f }, new[] { "SpeedBar", "AccelerationBar", "StrengthBar" }.Select(bar => Play.Named(bar)[0].GetComponent<Slider>().value));
        // A right swipe on the first vehicle changes nothing and leaves the hint shown.
        Play.Run("swipe right", "tap");
        Assert.Equal("Blue Wrangler", Play.Text("CarName"));
        Assert.True(Play.Named("SwipeHint")[0].activeSelf);
        // A left swipe moves to Green Wrangler, priced 200 and not owned, so the buy panel shows.
        // The shop has moved to x = 10 and the hint is gone.
        Play.Run("swipe left", "wait 1");
        Assert.Equal("Green Wrangler", Play.Text("CarName"));
        Assert.Equal("200", Play.Text("BuyPrice"));
        Assert.Equal(1, Play.Named("BuyPanel")[0].GetComponent<CanvasGroup>().alpha);
        Assert.Equal("select", Play.Text("SelectLabel"));
        Assert.Equal(10, Play.Named("Shop")[0].transform.position.x, 1);
        Assert.False(Play.Named("SwipeHint")[0].activeSelf);
        // From Green Wrangler, five lefts and one right land on Empty yellow ute. One more left
        // lands on loaded blue ute, with bars of 0.6, 0.5 and 0.5.
        Play.Run("swipe left", "swipe left", "swipe left", "swipe left", "swipe left", "swipe right");
        Assert.Equal("Empty yellow ute", Play.Text("CarName"));
        Play.Run("swipe left");
        Assert.Equal("loaded blue ute", Play.Text("CarName"));
        Assert.Equal("can hit 1 car without taking damage", Play.Text("CarInfo"));
        Assert.Equal(new[] { 0.6f, 0.5f, 0.5f }, new[] { "SpeedBar", "AccelerationBar", "StrengthBar" }.Select(bar => Play.Named(bar)[0].GetComponent<Slider>().value));
    }

    [Fact]
    public void BuyingTakesThePriceAndHidesTheBuyPanel()
    {
        Play.Start(2, "coins=250");
        // Buy is unreachable on the first vehicle, which is owned. On car1 it takes 200 of the 250
        // coins, marks car1 owned and hides the panel. A second press is unreachable and leaves
        // the coins unchanged.
        Assert.Contains("button not reachable: BuyButton", Play.Run("press BuyButton"));
        Play.Run("swipe left", "press BuyButton");
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal(0, Play.Named("BuyPanel")[0].GetComponent<CanvasGroup>().alpha);
        Assert.Contains("button not reachable: BuyButton", Play.Run("press BuyButton"));
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void SelectingAnOwnedVehicleDrivesItInTheLevel()
    {
        Play.Start(2, "car3=1");
        // Only car3 is owned, so Select is unreachable two vehicles in and works three in, storing
        // carselect 3.
        Play.Run("swipe left", "swipe left");
        Assert.Contains("button not reachable: SelectButton", Play.Run("press SelectButton"));
        Play.Run("swipe left", "press SelectButton");
        Assert.Equal("selected", Play.Text("SelectLabel"));
        Assert.Equal(3, PlayerPrefs.GetInt("carselect"));
        // Back leads to the level scene, where car 3 drives with PlayerMovement1 at speed 2 after
        // the tap.
        Assert.Contains("scene loaded: level", Play.Run("press BackButton", "press TapToContinue"));
        Assert.Equal(2, Play.Car.GetComponent<PlayerMovement1>().speed);
    }
}
