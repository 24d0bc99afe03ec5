using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes in build order, built in code: only the objects the scripts find by tag or are
/// wired to, with blank placeholders for art and sound.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A fresh start, as a new process has: engine, sign-in and ads reset, the scenes registered.
    /// The caller loads the PlayerPrefs, then scene 0.
    /// </summary>
    public static void Register()
    {
        // Each Reset clears state that a new process would start without;
        // Initiatorscript.triggerCount is static, so it is cleared by hand or it carries over from
        // the previous run.
        EngineHost.Reset();
        Social.Reset();
        AdmofiAndroid.Reset();
        Initiatorscript.triggerCount = 0;
        // Registration order is the build index: splash 0, level 1, shop 2.
        EngineHost.AddScene("splash", BuildSplash);
        EngineHost.AddScene("level", BuildLevel);
        EngineHost.AddScene("shop", BuildShop);
    }

    static void BuildSplash()
    {
        var splash = Make("Splash").AddComponent<splashScript>();
        splash.canvasFade = Make("Fade").AddComponent<CanvasGroup>();
        splash.canvasFade.alpha = 0;
        splash.ads = Make("Ads").AddComponent<Advertisement>();
        splash.image = Make("SplashImage").AddComponent<Image>();
        splash.gamesplash = new Sprite { name = "gamesplash" };
    }

    static void BuildLevel()
    {
        // The wreck, coin, petrol and traffic cars are prefabs that the scripts instantiate, so
        // the scripts never find them by tag.
        GameObject wreck = EngineHost.Prefab(Box("Wreck", "Untagged", null, default(Vector3), new Vector3(0.5f, 1, 1)));
        GameObject splash = EngineHost.Prefab(Make("WaterSplash"));
        // The tests spawn by index: car[0] and car[1], carwith[2] and carwith[3] as the two smart
        // cars, and carwith[4] as the cop car.
        GameObject[] car = { Traffic<trafficCarfrontMovement>("enemycar1", wreck), Traffic<trafficcar2drontmovement>("enemycar2", wreck) };
        GameObject[] carwith =
        {
            Traffic<trafficcar3movement>("enemycar3", wreck),
            Traffic<trafficcar4movement>("enemycar4", wreck),
            SmartTraffic<trafficcar5movement, detectmachine>("enemycarfast1", wreck, splash),
            SmartTraffic<trafficcar6movement, detectmachine2>("enemycarfast2", wreck, splash),
            Traffic<trafficCarfrontMovement>("copcar", wreck),
        };
        GameObject coin = EngineHost.Prefab(Box("Coin", "coins", null, default(Vector3), new Vector3(0.3f, 1, 0.3f)));
        coin.AddComponent<revolve>();
        GameObject petrol = EngineHost.Prefab(Box("Petrol", "petrol", null, default(Vector3), new Vector3(0.3f, 1, 0.3f)));
        var world = Make("World", "world").AddComponent<WorldGenrator>();
        // Four identical templates at z 0.
        world.way = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            world.way[i] = EngineHost.Prefab(Way(car, carwith, coin, petrol, 0));
        }
        // The two live pieces sit one piece length apart (z 0 and 20), which matches the 20-long
        // water and trees.
        Way(car, carwith, coin, petrol, 0);
        Way(car, carwith, coin, petrol, 20);
        // Far enough behind the car that a road piece goes only once the car has left it.
        var destroyer = Make("Destroyer", "destroyer", null, new Vector3(0, 0, -25));
        // At -25 it trails by 22.5 a car that starts at z -2.5, the gap the road test checks.
        destroyer.AddComponent<Destroyer>();
        // At 20 wide it spans x -10 to 10, past both tree strips, which end at -6 and 6.7.
        destroyer.AddComponent<BoxCollider>().size = new Vector3(20, 10, 1);
        Make("Sky").AddComponent<Renderer>().gameObject.AddComponent<skymove>();

        // The scripts find these texts by tag, so each tag must match exactly, case included.
        Make("SpeedText", "speedtext").AddComponent<Text>();
        Make("GearText", "geartext").AddComponent<Text>().text = "1";
        Make("DistText", "DistText").AddComponent<Text>();
        Make("CoinsText", "CoinsText").AddComponent<Text>();

        var manager = Make("GameManager", "GameManager").AddComponent<GameManager>();
        // The 19 must equal the length of movements, because Car(i) indexes it.
        manager.car = new GameObject[19];
        for (int i = 0; i < 19; i++)
        {
            manager.car[i] = EngineHost.Prefab(Car(i, splash));
        }
        manager.tapAnim = Make("TapToContinue").AddComponent<Animator>();
        GameObject sound = Make("SoundButton");
        sound.AddComponent<Image>();
        manager.sound = sound.AddComponent<Button>();
        manager.soundon = new Sprite { name = "soundon" };
        manager.soundoff = new Sprite { name = "soundoff" };
        manager.pauseAnim = Make("PausePanel").AddComponent<Animator>();
        manager.menuAnim = Make("MenuPanel").AddComponent<Animator>();
        manager.sdpetrol = Make("FuelSlider").AddComponent<Slider>();
        // 35 is the full tank; after a petrol pickup the tests expect car.p just under 35.
        manager.sdpetrol.value = 35;
        manager.petrolbuyAnim = Make("PetrolOffer").AddComponent<Animator>();
        manager.fuelAnim = Make("FuelMeter", "petrolmeter").AddComponent<Animator>();
        manager.audioalert = Make("FuelAlert").AddComponent<AudioSource>();
        manager.lowfuelcanvas = Make("LowFuel").AddComponent<CanvasGroup>();
        // Hidden until fuel runs low; the test sees alpha 1 once car.p passes 10.
        manager.lowfuelcanvas.alpha = 0;
        manager.ads = Make("Ads").AddComponent<Advertisement>();
        GameObject help = Make("HelpPanel", "help");
        help.AddComponent<Animator>();
        manager.helpImage = help.AddComponent<Image>();
        manager.petrolhelpImage = new Sprite { name = "petrolhelp" };
        manager.bonusText = Make("BonusText").AddComponent<Text>();
        manager.cointext = Make("MenuCoinsText").AddComponent<Text>();
    }

    /// <summary>
    /// The movement script that GameManager.Start maps to each shop index.
    /// </summary>
    static readonly Type[] movements =
    {
        typeof(PlayerMovement), typeof(PlayerMovement), typeof(PlayerMovement),
        typeof(PlayerMovement1), typeof(PlayerMovement1), typeof(PlayerMovement1),
        typeof(PlayerMovement2), typeof(PlayerMovement2), typeof(PlayerMovement2),
        typeof(PlayerMovement3), typeof(PlayerMovement3), typeof(PlayerMovement3),
        typeof(PlayerMovement4),
        typeof(PlayerMovement5), typeof(PlayerMovement5), typeof(PlayerMovement5),
        typeof(PlayerMovement6), typeof(PlayerMovement7), typeof(PlayerMovement8),
    };

    static GameObject Car(int index, GameObject splash)
    {
        GameObject car = Make("Car" + index, "car");
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1, 1);
        car.AddComponent<Animator>();
        car.AddComponent<AudioSource>();
        // The shop index picks the script: carselect 13 gives PlayerMovement5, and carselect 3
        // gives PlayerMovement1.
        Component movement = car.AddComponent(movements[index]);
        GameObject blast = Make("Blast", "Untagged", car);
        // Stays inactive until a crash; the crash test expects it active afterwards.
        blast.SetActive(false);
        Wire(movement, "mainB", blast.AddComponent<mainblast>());
        Wire(movement, "audioskidsource", Make("Skid", "Untagged", car).AddComponent<AudioSource>());
        Wire(movement, "left", Make("TrailLeft", "Untagged", car, new Vector3(-0.2f, -4, 0)));
        Wire(movement, "right", Make("TrailRight", "Untagged", car, new Vector3(0.2f, -4, 0)));
        Wire(movement, "water", splash);
        Wire(movement, "audioskid", new AudioClip { name = "skid" });
        Wire(movement, "coinscolect", new AudioClip { name = "coin" });
        Wire(movement, "petrolpickup", new AudioClip { name = "petrol" });
        return car;
    }

    /// <summary>
    /// A road piece: the Initiatorscript trigger across the road at its start, water beyond x -2.3
    /// and 3 on each side, trees beyond the water. Water and trees run from 2.5 before the start
    /// (where the car starts) to 2.5 before the next piece.
    /// </summary>
    static GameObject Way(GameObject[] car, GameObject[] carwith, GameObject coin, GameObject petrol, float z)
    {
        GameObject way = Box("Way", "Untagged", null, new Vector3(0, 0, z), new Vector3(5.3f, 2, 0.2f));
        // A width of 5.3 around centre 0.35 spans x -2.3 to 3.0, the drivable road.
        way.GetComponent<BoxCollider>().center = new Vector3(0.35f, 0, 0);
        var initiator = way.AddComponent<Initiatorscript>();
        initiator.car = car;
        initiator.carwith = carwith;
        initiator.coinsGameOb = coin;
        initiator.petrol = petrol;
        // Centre z 7.5 and length 20 span -2.5 to 17.5, which is 2.5 before this piece to 2.5
        // before the next one at 20.
        Box("WaterLeft", "water", way, new Vector3(-3.6f, 0, 7.5f), new Vector3(2, 4, 20));
        Box("WaterRight", "water", way, new Vector3(4.3f, 0, 7.5f), new Vector3(2, 4, 20));
        Box("TreeLeft", "enemytree", way, new Vector3(-5.5f, 0, 7.5f), new Vector3(1, 4, 20));
        Box("TreeRight", "enemytree", way, new Vector3(6.2f, 0, 7.5f), new Vector3(1, 4, 20));
        return way;
    }

    /// <summary>
    /// A traffic car prefab that drives ahead by itself and leaves a wreck when hit.
    /// </summary>
    static GameObject Traffic<T>(string tag, GameObject wreck) where T : Component
    {
        // The tests find traffic by the "Traffic" name prefix.
        GameObject traffic = Box("Traffic-" + tag, tag, null, default(Vector3), new Vector3(0.5f, 1, 1));
        Wire(traffic.AddComponent<T>(), "Destro", wreck);
        return EngineHost.Prefab(traffic);
    }

    /// <summary>
    /// A traffic car prefab with a sensor ahead that makes it honk and change lane.
    /// </summary>
    static GameObject SmartTraffic<T, TSensor>(string tag, GameObject wreck, GameObject splash) where T : Component where TSensor : Component
    {
        GameObject traffic = Box("Traffic-" + tag, tag, null, default(Vector3), new Vector3(0.5f, 1, 1));
        traffic.AddComponent<Rigidbody>();
        traffic.AddComponent<Animator>();
        T movement = traffic.AddComponent<T>();
        // As a child of the car it moves with it; centred 1.5 ahead, it covers 1.0 to 2.0, just
        // past the car's front at 0.5.
        GameObject sensor = Box("Sensor", "Untagged", traffic, new Vector3(0, 0, 1.5f), new Vector3(0.5f, 1, 1));
        sensor.AddComponent<AudioSource>();
        TSensor detector = sensor.AddComponent<TSensor>();
        Wire(detector, "move", movement);
        Wire(detector, "horn", new[] { new AudioClip(), new AudioClip(), new AudioClip() });
        Wire(movement, "detectmac", sensor);
        Wire(movement, "left", Make("TrailLeft", "Untagged", traffic).AddComponent<TrailRenderer>().gameObject);
        Wire(movement, "right", Make("TrailRight", "Untagged", traffic).AddComponent<TrailRenderer>().gameObject);
        Wire(movement, "water", splash);
        Wire(movement, "Destro", wreck);
        return EngineHost.Prefab(traffic);
    }

    static void BuildShop()
    {
        var shop = Make("Shop").AddComponent<shopcontrol>();
        GameObject buyPanel = Make("BuyPanel");
        shop.buycanvas = buyPanel.AddComponent<CanvasGroup>();
        // The panel is hidden and takes no clicks, so the first vehicle, which is owned, shows no
        // buy button.
        shop.buycanvas.alpha = 0;
        shop.buycanvas.interactable = false;
        shop.buycanvas.blocksRaycasts = false;
        shop.buy = Make("BuyButton", "Untagged", buyPanel).AddComponent<Button>();
        Make("BuyPrice", "Untagged", shop.buy.gameObject).AddComponent<Text>();
        shop.Select = Make("SelectButton").AddComponent<Button>();
        Make("SelectLabel", "Untagged", shop.Select.gameObject).AddComponent<Text>();
        shop.CarNameText = Make("CarName").AddComponent<Text>();
        // These are the first vehicle's values, because the shop test reads them before any swipe.
        shop.CarNameText.text = "Blue Wrangler";
        shop.sliderSpeed = Make("SpeedBar").AddComponent<Slider>();
        shop.sliderSpeed.value = 0.4f;
        shop.sliderAcc = Make("AccelerationBar").AddComponent<Slider>();
        shop.sliderAcc.value = 0.5f;
        shop.sliderStrength = Make("StrengthBar").AddComponent<Slider>();
        shop.sliderStrength.value = 0.2f;
        shop.coinText = Make("ShopCoinsText").AddComponent<Text>();
        shop.lowAnim = Make("LowBalance").AddComponent<Animator>();
        shop.swipeImage = Make("SwipeHint").AddComponent<Image>().gameObject;
        shop.carinfo = Make("CarInfo").AddComponent<Text>();
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, Vector3 position = default(Vector3))
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.SetParent(parent?.transform);
        gameObject.transform.localPosition = position;
        return gameObject;
    }

    static GameObject Box(string name, string tag, GameObject parent, Vector3 position, Vector3 size)
    {
        GameObject gameObject = Make(name, tag, parent, position);
        gameObject.AddComponent<BoxCollider>().size = size;
        return gameObject;
    }

    /// <summary>
    /// Sets an inspector field by name, for scripts of different types that share field names.
    /// </summary>
    static void Wire(object target, string field, object value)
    {
        // A misspelled or non-public field name makes GetField return null, and this line then
        // throws while the scene is being built.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public).SetValue(target, value);
    }
}
