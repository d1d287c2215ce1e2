/*
 * Drives the riding scene's components through their public methods and the simulated clock.
 * Results are read back from the control hub, transforms, lights and labels. Each test loads the
 * scene fresh, acts, advances time with Scenes.Wait and checks the values the components derive.
 * The asserted numbers therefore encode the scaling rules of the sticks, tuning sliders, fuel
 * timer and cameras.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class RideTest : SceneTest
{
    /// <summary>
    /// Every test loads this scene and takes the one component it exercises.
    /// </summary>
    const string Ride = "GamePlay_BigCity";

    /// <summary>
    /// Only the pointer position is set on the event, so the stick logic must work from position
    /// alone.
    /// </summary>
    static void Drag(mobileControls controls, float x, float y) =>
        controls.OnDrag(new PointerEventData { position = new Vector2(x, y) });

    [Fact]
    public void SticksDriveTheHubAndMoveTheirKnobs()
    {
        var controls = Load<mobileControls>(Ride);
        var hub = Get<controlHub>();
        // Equal horizontal and vertical values of 0.7071 form a unit vector at 45°. A knob offset
        // of 70.71 means the knob moves 100 units per unit of input.
        Drag(controls, 1240, 240);
        Assert.Equal(0.7071f, hub.Vertical, 3);
        Assert.Equal(0.7071f, hub.Horizontal, 3);
        Assert.Equal(70.71f, controls.joystickImg.rectTransform.anchoredPosition.x, 1);
        Assert.Equal(0f, hub.VerticalMassShift);

        // A drag on the left stick sets only the mass shift. The right stick's 0.7071 is expected
        // to stay, so one stick never resets the other.
        Drag(controls, 190, 70);
        Assert.Equal(-0.5f, hub.VerticalMassShift, 3);
        Assert.Equal(0.5f, hub.HorizontalMassShift, 3);
        // The knob offset of -50 matches the -0.5 mass shift at the same 100 units per unit.
        Assert.Equal(-50f, controls.joystickImgLeft.rectTransform.anchoredPosition.y, 1);
        Assert.Equal(0.7071f, hub.Vertical, 3);

        // This drag is expected to leave both mass-shift values exactly as the previous drag set
        // them.
        Drag(controls, 140, 200);
        Assert.Equal(-0.5f, hub.VerticalMassShift, 3);
        Assert.Equal(0.5f, hub.HorizontalMassShift, 3);
    }

    [Fact]
    public void RideButtonsSetTheHub()
    {
        var controls = Load<mobileControls>(Ride);
        var hub = Get<controlHub>();
        controls.handBrake(true);
        // The hand brake turns on both the rear brake and reverse, and bike_speed_up then clears
        // both.
        Assert.True(hub.rearBrakeOn && hub.reverse && Shown("SpeedUpDummy"));
        controls.bike_speed_up(1);
        Assert.Equal(1, hub.Vertical);
        Assert.False(hub.reverse || Shown("SpeedUpDummy"));

        controls.reverseToggle();
        Assert.True(hub.reverse && Shown("ReverseOn") && !Shown("ForwardOn"));
        controls.reverseToggle();
        Assert.True(!hub.reverse && !Shown("ReverseOn") && Shown("ForwardOn"));

        // Each wheelie call flips ESPMode, so two calls restore it.
        controls.wheelie();
        Assert.True(hub.ESPMode);
        controls.wheelie();
        Assert.False(hub.ESPMode);

        var stunt = Obj("Stunt").GetComponent<Button>();
        controls.standUPFun();
        Assert.True(hub.standUpValue);
        Assert.True(Logged("sound stunt"));
        // The stunt button is disabled while the stunt runs and is expected back on within 1.1 s.
        Assert.False(stunt.enabled);
        Scenes.Wait(1.1f);
        Assert.True(stunt.enabled);
    }

    [Fact]
    public void ChaseCameraSitsBehindTheBikeUnlessAWallIsInTheWay()
    {
        var chase = Load<BikeCamera>(Ride);
        // The pivot is the point at the camera's height above the origin, and the camera is
        // measured from it.
        var pivot = new Vector3(0, chase.height, 0);
        var wall = new GameObject("Wall");
        wall.AddComponent<BoxCollider>().size = new Vector3(10, 10, 0.2f);
        wall.transform.position = new Vector3(0, 1, -3);
        Scenes.Wait(1 / 60f);
        Assert.Equal(chase.distance, (chase.transform.position - pivot).magnitude, 3);
        // With no wall, the camera sits exactly its distance from the pivot, behind it (negative
        // z) and above it.
        Assert.True(chase.transform.position.z < 0 && chase.transform.position.y > chase.height);

        // Only once the wall is on the wall layer does the camera pull in, to about 3 units, where
        // the wall stands at z = -3.
        wall.layer = Scenes.WallLayer;
        Scenes.Wait(1 / 60f);
        Assert.InRange((chase.transform.position - pivot).magnitude, 3f, 3.2f);
    }

    [Fact]
    public void TuningPanelStopsTheBikeAndSendsOffsetValues()
    {
        var tuning = Load<BikeCustomization>(Ride);
        var bike = Get<pro_bike5>();
        bike.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 12);
        tuning.customize();
        Assert.True(Shown("TuningPanel"));
        // Opening the tuning panel zeroes the bike's velocity.
        Assert.Equal(Vector3.zero, bike.GetComponent<Rigidbody>().velocity);

        // Slider value 5 is neutral, and each step away adds 300. For 6 that gives 6 + 300 = 306,
        // for 4 it gives 4 - 300 = -296, and 5 is unchanged.
        tuning.min_rpm(6);
        Assert.Equal(306, bike.min_rpm);
        Assert.Equal("600%", Label("MinRpm"));
        tuning.min_rpm(4);
        Assert.Equal(-296, bike.min_rpm);
        tuning.min_rpm(5);
        Assert.Equal(5, bike.min_rpm);

        tuning.max_rpm(6);
        tuning.bikespeed(6);
        tuning.frontsuspension(6);
        tuning.raresuspension(6);
        tuning.frontbrake(6);
        // Each setting is the slider value 6 plus its own step: 300, 20, 100, 100 and 200.
        Assert.Equal(new float[] { 306, 26, 106, 106, 206 }, new[] { bike.max_rpm, bike.speed, bike.front_suspension, bike.rare_suspension, bike.front_brake });
        Assert.Equal(new[] { "600%", "180%", "600%", "600%", "300%" },
            new[] { "MaxRpm", "Speed", "FrontSuspension", "RearSuspension", "FrontBrake" }.Select(Label));
        tuning.save();
        Assert.False(Shown("TuningPanel"));
    }

    [Fact]
    public void NitroEasesItsFlamesAndBrakeLightsFollowTheRearBrake()
    {
        var booster = Load<Booster>(Ride);
        var flame = booster.bikeParticles.shiftParticle1;
        // The nitro flame's emission eases toward 50 rather than jumping. It sits mid-way after
        // 0.1 s and is near 50 after 1.1 s, and bike_speed_zero eases it back near 0.
        booster.bike_speed();
        Scenes.Wait(0.1f);
        Assert.InRange(flame.emissionRate, 10, 45);
        Scenes.Wait(1);
        Assert.InRange(flame.emissionRate, 49, 50);
        booster.bike_speed_zero();
        Scenes.Wait(1);
        Assert.InRange(flame.emissionRate, 0, 1);

        var lights = booster.bikeLights;
        var hub = Get<controlHub>();
        // After one frame, all three brake lights glow red while the rear brake is on and black
        // once it is off.
        foreach (var (brake, color) in new[] { (true, Color.red), (false, Color.black) })
        {
            hub.rearBrakeOn = brake;
            Scenes.Wait(1 / 60f);
            Assert.All(new[] { lights.breakLights, lights.breakLights1, lights.breakLights2 },
                light => Assert.Equal(color, light.material.GetColor("_EmissionColor")));
        }
    }

    [Fact]
    public void FuelRunsOutStopsTheBikeAndRefuelRestartsAt180()
    {
        var timer = Load<Timer>(Ride);
        var bike = Get<pro_bike5>().GetComponent<Rigidbody>();
        // A 1 s tank still has fuel at 0.5 s, and the slider mirrors timeLeft. By 1.1 s the bike
        // is stopped and the fuel panel is shown.
        timer.StartTimer(1);
        bike.velocity = new Vector3(0, 0, 12);
        Scenes.Wait(0.5f);
        Assert.False(Shown("FuelPanel"));
        Assert.Equal(timer.timeLeft, timer.timeSlider.value);
        Scenes.Wait(0.6f);
        Assert.True(timer.stop && Shown("FuelPanel") && !Shown("OtherButtons") && !Shown("FuelOK"));
        Assert.Equal(Vector3.zero, bike.velocity);
        // The refuel button fills to 1 within 2.2 s, and only then does FuelOK appear.
        Scenes.Wait(2.2f);
        Assert.Equal(1, timer.refuleButton.fillAmount);
        Assert.True(Shown("FuelOK"));

        // ok refills to 180 s, empties the refuel button and restores the ride buttons.
        timer.ok();
        Assert.True(Get<controlHub>().afterFuleEnd);
        Assert.Equal(180, timer.timeLeft);
        Assert.Equal(0, timer.refuleButton.fillAmount);
        Assert.True(!timer.stop && !Shown("FuelPanel") && Shown("OtherButtons"));
    }

    [Fact]
    public void EachTutorialStepShowsOnlyItself()
    {
        var tut = Load<Tut>(Ride);
        // Step i shows only tutButton[i + 1]. Entry 0 is never shown by these steps, so the array
        // needs at least eight entries.
        var steps = new Action[] { tut.race, tut.brake, tut.rightTurn, tut.leftTurn, tut.stopie, tut.wheelie, tut.reset };
        for (int i = 0; i < steps.Length; i++)
        {
            steps[i]();
            Assert.Equal(new[] { tut.tutButton[i + 1] }, tut.tutButton.Where(step => step.activeSelf));
        }
    }

    [Fact]
    public void TutorialCameraOrbitsTheBikeAndEasesTheViewTo50()
    {
        // The orbit keeps its distance from the origin and its height while swinging sideways. The
        // field of view eases down from above 50 and settles at 50.
        var orbit = Load<TutrailCam>(Ride).transform;
        var start = orbit.position;
        Scenes.Wait(2);
        Assert.Equal(start.magnitude, orbit.position.magnitude, 3);
        Assert.Equal(start.y, orbit.position.y, 3);
        Assert.InRange(Math.Abs(orbit.position.x), 1, 6);
        Assert.InRange(Camera.main.fieldOfView, 50.5f, 55);
        Scenes.Wait(10);
        Assert.Equal(50, Camera.main.fieldOfView, 1);
    }

    [Fact]
    public void TypewriterTypesTheMessageALetterAtATime()
    {
        var typer = Load<Typer>(Ride);
        Scenes.Wait(0.3f);
        var typed = typer.textBox.text;
        // After 0.3 s the text is a proper, non-empty prefix of the message.
        Assert.InRange(typed.Length, 1, typer.message.Length - 1);
        Assert.StartsWith(typed, typer.message);
        // The wait allows 0.05 s per letter plus half a second of slack for the whole message to
        // appear.
        Scenes.Wait(typer.message.Length * 0.05f + 0.5f);
        Assert.Equal(typer.message, typer.textBox.text);
    }

    [Fact]
    public void PoliceLightsFollowTheSirenAndFlashPatterns()
    {
        var police = Load<TCS_LightsSiren>(Ride);
        Light red = police.lightGroup1[0], blue = police.lightGroup2[0], head = police.headLights[0];
        // The red group and headlights start bright. At 0.85 s blue is off and the headlights are
        // dim, and by 1.2 s blue is lit.
        Assert.True(red.intensity > 1 && head.intensity > 1);
        Scenes.Wait(0.85f);
        Assert.Equal(0, blue.intensity);
        Assert.True(head.intensity < 0.1f);
        Scenes.Wait(0.35f);
        Assert.True(blue.intensity > 0.5f);

        // With the siren off and only the flash lights on, red must flash above 1 within one
        // second while blue stays dark.
        police.sirenOn = false;
        police.flashLightsOn = true;
        red.intensity = blue.intensity = 0;
        float redMost = 0;
        for (int i = 0; i < 60; i++)
        {
            Scenes.Wait(1 / 60f);
            redMost = Math.Max(redMost, red.intensity);
        }
        Assert.True(redMost > 1);
        Assert.Equal(0, blue.intensity);
    }

    [Fact]
    public void AntiRollBarPushesTheWheelsEquallyAndOppositely()
    {
        var bar = Load<TSAntiRollBar>(Ride);
        bar.wheel1.compression = 0.3f;
        bar.wheel2.compression = 0.2f;
        Scenes.Wait(1 / 60f);
        // A 0.1 difference in compression yields ±600. The more compressed wheel1 gets the
        // positive force and wheel2 the equal negative one.
        Assert.Equal(600, bar.wheel1.AntiRollBarForce, 2);
        Assert.Equal(-600, bar.wheel2.AntiRollBarForce, 2);
    }

    [Fact]
    public void SpinningObjectTurnsItsSpeedInDegreesASecond()
    {
        var coin = Load<Rotate>(Ride).transform;
        float before = coin.eulerAngles.x;
        Scenes.Wait(0.5f);
        // 45° about x in 0.5 s means 90° per second.
        Assert.Equal(before + 45, coin.eulerAngles.x, 1);
    }
}
