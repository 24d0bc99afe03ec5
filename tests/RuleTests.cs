/*
 * Each test starts a scene through Play with chosen PlayerPrefs and a seeded Random, drives it
 * with swipe, press, wait and background commands, then checks one rule by reading speed,
 * on-screen text, animator states, PlayerPrefs or Time.timeScale. Engine-wide state is shared
 * between tests, so every test begins with Play.Start, which clears PlayerPrefs before loading the
 * scene. The car's speed and a sensor's hit are reached by reflection on a component's single
 * MonoBehaviour, found by member name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the game's play rests on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Four upward swipes climb the ladder and a fifth changes nothing; downward swipes come back
    /// down, the last one from gear 2 to gear 1.
    /// </summary>
    [Theory]
    [InlineData(0, new[] { 4.5f, 6.5f, 7.5f, 9f })]
    [InlineData(12, new[] { 5f, 7f, 9f, 10f })]
    [InlineData(17, new[] { 5f, 7f, 9f, 11f })]
    [InlineData(18, new[] { 5f, 7f, 9f, 10f })]
    public void EachFamilyShiftsAlongItsOwnGearLadder(int carIndex, float[] ladder)
    {
        Play.Start(1, "firsttimecollect=1 carselect=" + carIndex);
        Play.Run("press TapToContinue");
        // Records speed and gear label after each of five upward swipes; the fifth swipe probes
        // the top of the ladder.
        var speeds = new float[5];
        var gears = new string[5];
        for (int i = 0; i < 5; i++)
        {
            Play.Run("swipe up");
            speeds[i] = Speed();
            gears[i] = Play.Text("GearText");
        }
        // Expected speeds are the ladder with its top value repeated, so the fifth swipe must
        // change nothing; car 0 must read 4.5, 6.5, 7.5, 9, 9.
        Assert.Equal(ladder.Append(ladder[3]), speeds);
        Assert.Equal(new[] { "2", "3", "4", "5", "5" }, gears);
        // Walks down from gear 5: i = 2 expects ladder[2] and label "4", and i = 0 expects
        // ladder[0] and label "2".
        for (int i = 2; i >= 0; i--)
        {
            Play.Run("swipe down");
            Assert.Equal(ladder[i], Speed());
            Assert.Equal((i + 2).ToString(), Play.Text("GearText"));
        }
        // The last step reaches gear 1, whose speed of 2 is the same for every family and is not
        // part of any ladder.
        Play.Run("swipe down");
        Assert.Equal(2, Speed());
        Assert.Equal("1", Play.Text("GearText"));
    }

    static float Speed()
    {
        // Single throws unless the car carries exactly one MonoBehaviour, so adding a second
        // script to the car breaks this helper; a "speed" field that is missing or not public
        // makes GetField return null and the read throw.
        MonoBehaviour movement = Play.Car.GetComponents<MonoBehaviour>().Single();
        return (float)movement.GetType().GetField("speed").GetValue(movement);
    }

    /// <summary>
    /// Each allowed traffic hit drops the car to gear 1; the hit after the allowance ends the run.
    /// </summary>
    [Theory]
    [InlineData(6, 1)]
    [InlineData(13, 2)]
    [InlineData(16, 3)]
    public void ArmouredCarsSurviveTheirAllowanceOfTrafficHits(int carIndex, int allowance)
    {
        Play.Start(1, "firsttimecollect=1 carselect=" + carIndex);
        Play.Run("press TapToContinue");
        for (int hit = 0; hit < allowance; hit++)
        {
            // Two swipes lift the car to gear 3, so the drop back to gear 1 after the hit can be
            // seen.
            Play.Run("swipe up", "swipe up");
            // Places road.car[0] traffic 0.3 ahead in the car's own lane, so contact comes within
            // the 0.4 s wait.
            Play.Spawn(road => road.car[0], Play.Car.transform.position.x, Play.Car.transform.position.z + 0.3f);
            Play.Run("wait 0.4");
            Assert.Equal(2, Speed());
            Assert.Equal("1", Play.Text("GearText"));
        }
        // The hit past the allowance uses road.carwith[0], and it must stop the car and show
        // Blast.
        Play.Spawn(road => road.carwith[0], Play.Car.transform.position.x, Play.Car.transform.position.z + 0.3f);
        Play.Run("wait 0.1");
        Assert.Equal(0, Speed());
        Assert.True(Play.Named("Blast")[0].activeSelf);
    }

    /// <summary>
    /// Row 18 is a car that survives three traffic hits, yet a tree ends its run. Every family waits
    /// the same second before the menu.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(9)]
    [InlineData(17)]
    [InlineData(18)]
    public void ATreeEndsTheRunAtOnceAndTheMenuComesOneSecondLater(int carIndex)
    {
        Play.Start(1, "firsttimecollect=1 carselect=" + carIndex);
        Play.Run("press TapToContinue");
        // Clones the scene's TreeRight object at the car's own position, so contact is immediate.
        Object.Instantiate(Play.Named("TreeRight")[0], Play.Car.transform.position, Quaternion.identity);
        Play.Run("wait 0.05");
        Assert.Equal(0, Speed());
        Assert.True(Play.Named("Blast")[0].activeSelf);
        // After 0.9 s in all the menu has no state yet; after 1.1 s it is coming, which brackets
        // the one-second delay.
        Play.Run("wait 0.85");
        Assert.Null(Play.State("MenuPanel"));
        Play.Run("wait 0.2");
        Assert.Equal("menupagecome", Play.State("MenuPanel"));
    }

    [Theory]
    [InlineData(50, true)]
    [InlineData(49, false)]
    public void TheRefuelOfferNeedsFiftyCoins(int coins, bool offered)
    {
        Play.Start(1, "firsttimecollect=1 coins=" + coins);
        Play.Run("press TapToContinue");
        // Sets p just above 2 before the 1.1 s wait. The result depends on coins alone: 50 brings
        // the offer and 49 does not.
        Play.Find<GameManager>().player0.p = 2.02f;
        Play.Run("wait 1.1");
        Assert.Equal(offered ? "pausepanelcome" : null, Play.State("PetrolOffer"));
        // The cast truncates, so only p's whole part is checked: 1 when the offer was made, 0 when
        // it was not.
        Assert.Equal(offered ? 1 : 0, (int)Play.Find<GameManager>().player0.p);
        Play.Run("wait 1");
        Assert.Equal(offered ? null : "menupagecome", Play.State("MenuPanel"));
    }

    [Theory]
    [InlineData(200, true)]
    [InlineData(199, false)]
    public void AVehicleIsBoughtAtItsExactPriceButNotOneCoinShort(int coins, bool bought)
    {
        Play.Start(2, "coins=" + coins);
        // One left swipe moves the carousel to vehicle 1, which must cost 200 coins.
        Play.Run("swipe left", "press BuyButton");
        Assert.Equal(bought ? 0 : 199, PlayerPrefs.GetInt("coins"));
        Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("car1"));
        Assert.Equal(bought ? null : "low balance", Play.State("LowBalance"));
        // The buy panel is hidden, alpha 0, only after a successful purchase.
        Assert.Equal(bought ? 0 : 1, Play.Named("BuyPanel")[0].GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void TheCarouselStopsAtTheLastVehicle()
    {
        // car18=1 marks vehicle 18 as owned, so SelectButton can choose it.
        Play.Start(2, "car18=1");
        // Nineteen swipes are one more than the 18 steps from vehicle 0 to 18. The extra swipe
        // must leave the carousel on the last vehicle.
        Play.Run(Enumerable.Repeat("swipe left", 19).ToArray());
        Play.Run("wait 1", "press SelectButton");
        Assert.Equal("Fire Engine", Play.Text("CarName"));
        Assert.Equal(180, Play.Named("Shop")[0].transform.position.x, 0);
        Assert.Equal(18, PlayerPrefs.GetInt("carselect"));
    }

    [Fact]
    public void TheResultAdsRotateOverSuccessiveGameOvers()
    {
        Play.Start(1, "firsttimecollect=1");
        string output = "";
        for (int run = 0; run < 4; run++)
        {
            Play.Run("press TapToContinue");
            // Traffic placed at x 0 just ahead ends each run, so four game overs happen in a row.
            Play.Spawn(road => road.car[0], 0, Play.Car.transform.position.z + 0.3f);
            output += Play.Run("wait 1.6", "press PlayGame");
        }
        // Keeps printed lines containing "RESULT" and takes each line's last word. Three ads
        // cycle, and the fourth game over brings back the first.
        Assert.Equal(new[] { "YOUR_RESULT1_AD_ID", "YOUR_RESULT2_AD_ID", "YOUR_RESULT3_AD_ID", "YOUR_RESULT1_AD_ID" },
            output.Split('\n').Where(line => line.Contains("RESULT")).Select(line => line.Split(' ').Last().Trim()));
    }

    /// <summary>
    /// A second contact within 0.2 s gets no reaction; one after it does.
    /// </summary>
    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void ASmartCarsSensorIsLockedFor0Point2Seconds(int smartCar)
    {
        Play.Start(1);
        // Spawned at z 100 in the left lane, x -0.7; the wait gives the Sensor child time to
        // appear among the scene objects.
        GameObject traffic = Play.Spawn(road => road.carwith[smartCar], -0.7f, 100);
        Play.Run("wait 0.1");
        GameObject detector = EngineHost.SceneObjects.First(gameObject => gameObject.name == "Sensor" && gameObject.transform.parent == traffic.transform);
        Hit(detector);
        Play.Run("wait " + 1 / 60f);
        Hit(detector);
        Play.Run("wait 0.15");
        // An x of 0 shows that only the first hit took effect and the one a frame later was
        // ignored.
        Assert.Equal(0, traffic.transform.position.x, 2);
        Play.Run("wait 0.1");
        Hit(detector);
        Play.Run("wait 0.15");
        // More than 0.2 s after the first hit the sensor reacts again: smart car 2 goes back to
        // -0.7, and smart car 3 moves on to 0.7.
        Assert.Equal(smartCar == 2 ? -0.7f : 0.7f, traffic.transform.position.x, 2);
    }

    static void Hit(GameObject detector)
    {
        // Needs exactly one MonoBehaviour on the sensor object; hitsome must be a public instance
        // method taking no arguments.
        MonoBehaviour sensor = detector.GetComponents<MonoBehaviour>().Single();
        sensor.GetType().GetMethod("hitsome").Invoke(sensor, null);
    }

    [Fact]
    public void BackgroundingAfterBuyingPetrolPausesTheGame()
    {
        Play.Start(1, "firsttimecollect=1 coins=60");
        Play.Run("press TapToContinue");
        Play.Find<GameManager>().player0.p = 2.02f;
        // Running out of petrol with 60 coins brings up the refuel offer, which YesPetrol accepts
        // before the app goes to the background.
        Play.Run("wait 0.1", "press YesPetrol", "background");
        Assert.Equal("pausepanelcome", Play.State("PausePanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheHelpButtonOpensTheHelpPanelAndHoldsTheGame()
    {
        Play.Start(1, "firsttimecollect=1");
        Play.Run("press TapToContinue", "press HelpButton");
        Assert.Equal("pausepanelcome", Play.State("HelpPanel"));
        Assert.Equal(0, Time.timeScale);
        // With the help panel open, going to the background must not also open the pause panel.
        Play.Run("background");
        Assert.Null(Play.State("PausePanel"));
        Play.Run("press OKhelp");
        Assert.Equal("pausepanelgo", Play.State("HelpPanel"));
        Assert.Equal(1, Time.timeScale);
    }
}
