/*
 * Builds each scene the game loads out of plain objects made by Obj and Add, and wires each
 * script's public fields to those objects as the scene would. Register stores each builder in
 * Engine.Scenes under its scene's name. Engine.LoadScene drops the old objects and runs the
 * builder, and every object the builder creates joins the new scene through the GameObject
 * constructor. Objects made with active false are skipped by GameObject.Find and by Active until a
 * script shows them. Wait moves time forward in 1/60 s frames, and Active lists the components on
 * active objects for the host and the tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: one builder per scene that the game loads or starts in, making the objects
/// its scripts look up or are wired with and setting their public fields as the scene would.
/// </summary>
public static class Scenes
{
    /// <summary>The layer of the ride's walls, which the chase camera does not look through.</summary>
    public const int WallLayer = 8;

    /// <summary>
    /// Must run before any scene loads, since Engine.LoadScene and LoadSceneAsync look the name up
    /// in Engine.Scenes; the game's SceneSelection scene is built by MapSelection.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["Splash"] = Splash;
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["Store"] = Store;
        Engine.Scenes["SceneSelection"] = MapSelection;
        Engine.Scenes["GamePlay_BigCity"] = Engine.Scenes["GamePlay_SmallCity"] = Engine.Scenes["GamePlay_Airport"] = Ride;
    }

    /// <summary>Runs the given seconds of 1/60 s frames, or until the game quits.</summary>
    public static void Wait(float seconds)
    {
        // The frame count is seconds times 60, rounded: 0.5 gives 30 frames, 2.1 gives 126 and
        // 1/60 gives 1, while zero or less runs none.
        for (int i = (int)Math.Round(seconds * 60); i > 0 && !Engine.Quit; i--)
            Engine.Frame(1 / 60f);
    }

    /// <summary>The components of the given type on the scene's active objects.</summary>
    public static IEnumerable<T> Active<T>() => Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>());

    public static void Splash() => Add<StartNextScene>("Splash").LoadingFiller = Add<Image>("LoadingFiller");

    public static void Menu()
    {
        var menu = Add<MainMenu>("MainMenu");
        (menu.LoadingDailog, menu.LoadingFiller) = LoadingDialog();
    }

    public static void Store()
    {
        Add<AudioSource>("Click");
        var store = Add<CarSelection>("CarSelection");
        // Twelve objects: Bike1 to Bike6 at indexes 0 to 5, then BikeStats1 to BikeStats6 at
        // indexes 6 to 11.
        store.Bikes = Enumerable.Range(1, 6).Select(n => Obj("Bike" + n)).Concat(Enumerable.Range(1, 6).Select(n => Obj("BikeStats" + n))).ToArray();
        store.buy = Obj("BuyWithCoins");
        store.btnBuy = Obj("BuyWithMoney");
        store.btnNext = Obj("Next");
        store.LeftArrow = Obj("LeftArrow");
        store.RightArrow = Obj("RightArrow");
        store.unlockBikes = Obj("UnlockAllBikes");
        store.unAableToPurchase = Obj("CantBuyPanel", false);
        store.purchasesccessfully = Obj("PurchasedPanel", false);
        store.unlockallPanel = Obj("UnlockAllPanel", false);
        store.TotalCoins = Add<Text>("Coins");
        store.car_rates = Add<Text>("Price");
        store.car_rates_buy = Add<Text>("MoneyPrice");
        store.car_Name = Add<Text>("BikeName");
        store.click = new AudioClip { name = "click" };
        (store.LoadingDailog, store.LoadingFiller) = LoadingDialog();
    }

    public static void MapSelection()
    {
        var maps = Add<SceneSelection>("SceneSelection");
        maps.LevelScore = Add<Text>("Coins");
        maps.unAableToPurchase = Obj("CantBuyPanel", false);
        maps.purchasesccessfully = Obj("PurchasedPanel", false);
        maps.buy = Obj("SmallCityLock");
        maps.buy1 = Obj("AirportLock");
        maps.unlockAllEnv = Obj("UnlockAllMaps");
        (maps.LoadingDailog, maps.LoadingFiller) = LoadingDialog();
    }

    /// <summary>The three maps share one ride scene.</summary>
    public static void Ride()
    {
        Add<controlHub>("gameScenario");
        var bike = Obj("Bike");
        // GameObject.FindWithTag("Player") returns the first active object with this tag, which is
        // this one.
        bike.tag = "Player";
        bike.AddComponent<Rigidbody>();
        bike.AddComponent<pro_bike5>();

        var camera = Obj("MainCamera");
        // Camera.main looks for the MainCamera tag and then for a Camera component on that object,
        // so both the tag and the component added below are needed.
        camera.tag = "MainCamera";
        var chase = camera.AddComponent<BikeCamera>();
        chase.thisCam = camera.AddComponent<Camera>();
        chase.target = bike.transform;
        // 1 << 8 is 256, a mask with only the wall layer's bit set.
        chase.lineOfSightMask = 1 << WallLayer;

        var controls = Add<mobileControls>("Controls");
        controls.gameObject.AddComponent<AudioSource>();
        controls.ReverseOn = Obj("ReverseOn", false);
        controls.ForwardOn = Obj("ForwardOn");
        controls.speedUpDumy = Obj("SpeedUpDummy", false);
        controls.speedUp = Obj("SpeedUp");
        controls.handbrakeDumy = Obj("HandbrakeDummy", false);
        controls.handbrake = Obj("Handbrake");
        controls.btnStunt = Obj("Stunt");
        controls.btnStunt.AddComponent<Button>();
        // The right stick covers x 1040 to 1240 and y 40 to 240; the left one x 40 to 240 and y 20 to 220.
        controls.bgImgJoyRight = Stick("RightStick", 1240, 40, 200);
        // The knob spans x 1100 to 1180 and y 100 to 180, inside the right stick; the left knob
        // below spans x 100 to 180 and y 80 to 160.
        controls.joystickImg = Stick("RightKnob", 1180, 100, 80);
        controls.bgImgJoyLeft = Stick("LeftStick", 240, 20, 200);
        controls.joystickImgLeft = Stick("LeftKnob", 180, 80, 80);
        controls.shoot = new[] { new AudioClip { name = "stunt cheer" }, new AudioClip { name = "stunt whoosh" } };

        var booster = Add<Booster>("Nitro");
        // Booster's particles, lights and sounds are nested holder objects, each filled with
        // components that sit on their own objects.
        booster.bikeParticles = new Booster.BikeParticles { shiftParticle1 = Add<ParticleSystem>("NitroFlame1"), shiftParticle2 = Add<ParticleSystem>("NitroFlame2") };
        booster.bikeLights = new Booster.BikeLights
        {
            breakLights = Add<MeshRenderer>("BrakeLight"),
            breakLights1 = Add<MeshRenderer>("BrakeLight1"),
            breakLights2 = Add<MeshRenderer>("BrakeLight2"),
        };
        booster.bikeSounds = new Booster.BikeSounds { nitro = Add<AudioSource>("NitroSound") };

        var timer = Add<Timer>("Timer");
        timer.timeSlider = Add<Slider>("FuelSlider");
        timer.refuleButton = Add<Image>("RefuelBar");
        timer.fuelPanel = Obj("FuelPanel", false);
        timer.OtherButtons = Obj("OtherButtons");
        timer.btnOK = Obj("FuelOK", false);

        var tuning = Add<BikeCustomization>("Tuning");
        tuning.customize_panel = Obj("TuningPanel", false);
        tuning.PausePanel = Obj("PausePanel", false);
        tuning.minimun_rpm = Add<Text>("MinRpm");
        tuning.maxmimum_rpm = Add<Text>("MaxRpm");
        tuning.bike_speed = Add<Text>("Speed");
        tuning.front_suspension = Add<Text>("FrontSuspension");
        tuning.rare_suspension = Add<Text>("RearSuspension");
        tuning.front_brake = Add<Text>("FrontBrake");

        // Eight steps, TutorialStep0 to TutorialStep7, of which only step 0 starts active.
        Add<Tut>("Tutorial").tutButton = Enumerable.Range(0, 8).Select(n => Obj("TutorialStep" + n, n == 0)).ToArray();
        Add<TutrailCam>("TutorialCamera").transform.position = new Vector3(0, 2, -6);
        var typer = Add<Typer>("TutorialText");
        // The Text sits on the Typer's own object rather than on a separate one.
        typer.textBox = typer.gameObject.AddComponent<Text>();
        typer.message = "Push the right stick up to ride.";

        var police = Add<TCS_LightsSiren>("PoliceCar");
        police.sirenOn = true;
        police.lightGroup1 = new[] { Add<Light>("RedLight") };
        police.lightGroup2 = new[] { Add<Light>("BlueLight") };
        police.headLights = new[] { Add<Light>("PoliceHeadLight") };

        var traffic = Add<TSAntiRollBar>("TrafficCar");
        traffic.wheel1 = Add<TSSimpleCar_Wheel>("TrafficWheelLeft");
        traffic.wheel2 = Add<TSSimpleCar_Wheel>("TrafficWheelRight");
        Add<Rotate>("Coin").speed = 90;
    }

    static GameObject Obj(string name, bool active = true)
    {
        // The constructor adds a Transform and registers the object with Engine, so it joins the
        // scene that is being built.
        var o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, bool active = true) where T : Component => Obj(name, active).AddComponent<T>();

    /// <summary>
    /// A stick image whose screen position, its pivot, is its bottom-right corner: mobileControls
    /// divides the drag's offset from it by the size and recentres it, so the middle reads 0,0.
    /// </summary>
    static Image Stick(string name, float right, float bottom, float size)
    {
        var image = Add<Image>(name);
        // Adding the RectTransform replaces the object's Transform, so image.rectTransform returns
        // it rather than null.
        var rect = image.gameObject.AddComponent<RectTransform>();
        rect.position = new Vector3(right, bottom);
        rect.sizeDelta = new Vector2(size, size);
        return image;
    }

    /// <summary>
    /// Each call makes a new inactive LoadingDialog object and a separate active LoadingBar image;
    /// the dialog is handed over as its Transform.
    /// </summary>
    static (Transform, Image) LoadingDialog() => (Obj("LoadingDialog", false).transform, Add<Image>("LoadingBar"));
}
