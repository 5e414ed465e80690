/*
 * Plays the scenes as a player would and checks what the player sees. Each test loads a scene
 * through Scenes for a chosen car and runs it past Start, then presses buttons with Scenes.Click
 * and hits the car with Engine.Trigger before asserting on shown sprites, enabled buttons,
 * positions, ad requests and the scene asked for. WashedTo and DriveOff replay the earlier stages,
 * so a test begins at the stage it checks. The engine, the ad list and the chosen car are static,
 * so tests run one at a time and each starts from a cleared engine.
 */
using System;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// In the same order as in Scenes; index n is the body the tests expect for Car_Selection n.
    /// </summary>
    static readonly string[] bodies = { "small-jeep-1", "car-3-upper", "car-2-upper", "car-3-upper (1)" };

    /// <summary>
    /// Find returns null for inactive objects, so these helpers throw rather than return false;
    /// they suit only objects that stay active.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().enabled; }
    static bool Enabled(string button) { return GameObject.Find(button).GetComponent<tk2dButton>().enabled; }
    static Vector3 At(string name) { return GameObject.Find(name).transform.localPosition; }

    static void Hit(GameObject tool, int times)
    {
        // A hit counts only while the tool is active and its collider enabled, since
        // Engine.Trigger drops the rest.
        for (int i = 0; i < times; i++) Engine.Trigger(GameObject.Find("car"), tool);
    }

    /// <summary>Loads a scene for the chosen car and runs it past Start and its tweens.</summary>
    static T Load<T>(int car, Func<T> scene)
    {
        // The car is set before the scene exists, so its Start, on the first of the ten frames,
        // reads it; the ad list is emptied because nothing else clears it between tests.
        GameManager.Instance.Car_Selection = car;
        renrevel.requests.Clear();
        T manger = scene();
        Scenes.Run(2.5f);
        return manger;
    }

    static Jeep_wash_manger Wash(int car) { return Load(car, Scenes.LoadWash); }
    static Jeep_scene1_Manger Scene1(int car) { return Load(car, Scenes.LoadJeep_Scene1); }

    /// <summary>The wash, played up to the end of the given stage: 1 hose, 2 brush, 3 sponge.</summary>
    static Jeep_wash_manger WashedTo(int stage)
    {
        Jeep_wash_manger wash = Wash(0);
        Scenes.Click("water-shower", wash.Button_1);
        Scenes.Run(2f);
        Hit(wash.water_shower, 7);
        if (stage < 2) return wash;
        Scenes.Click("brush-btn", wash.Button_2);
        Scenes.Run(2f);
        Hit(wash.cleaning_brush, 5);
        if (stage < 3) return wash;
        Scenes.Click("spunch", wash.Button_3);
        Scenes.Run(2f);
        Hit(wash.spunch, 5);
        return wash;
    }

    static void Press(string button, Action method, int times)
    {
        for (int i = 0; i < times; i++) Scenes.Click(button, method);
    }

    /// <summary>Picks the tyres and a sticker, presses Next and runs to the start of the drive-off.</summary>
    static Jeep_scene1_Manger DriveOff(int car, int tyres)
    {
        Jeep_scene1_Manger scene = Scene1(car);
        Press("Tyre_Button", scene.Tyre_Button, tyres);
        Scenes.Click("Sticker_Button", scene.Sticker_Button);
        Scenes.Click("Next-button", scene.Next_button);
        Scenes.Run(1f);
        return scene;
    }

    [Fact]
    public void AnalyticsSendsTheScreenNameAtStart()
    {
        Engine.Clear();
        // Reset so that a screen name from an earlier test cannot pass the check; the single frame
        // runs the analytics Start.
        FirebaseAnalytics.screen = null;
        new GameObject("analytics", typeof(analytics)).GetComponent<analytics>().scenenname = "wash";
        Engine.Frame(0.25f);
        Assert.Equal("wash", FirebaseAnalytics.screen);
    }

    [Fact]
    public void WashStartShowsTheChosenBodyOnly()
    {
        Wash(2);
        Assert.Equal(new[] { "car-2-upper" }, bodies.Where(Shown));
        Assert.Equal(new[] { "banner TOP_RIGHT" }, renrevel.requests);
        Assert.Equal(new Vector3(7.23f, 4.35f, 0), At("small-car-8"));
        Assert.Equal(new Vector3(-6.6f, 4.1f, 0), At("small-car-8 (1)"));
        Wash(4);
        Assert.DoesNotContain(bodies, Shown);
    }

    [Fact]
    public void HoseEndsOnTheSeventhHitAndThenTheCollidersOff()
    {
        Jeep_wash_manger wash = Wash(0);
        Scenes.Click("water-shower", wash.Button_1);
        Assert.False(Enabled("water-shower"));
        Scenes.Run(2f);
        // In 2 s the pipe is expected to travel from x 12 to 3.76.
        Assert.Equal(new Vector3(3.76f, -2.4f, 0), At("pipe"));
        Hit(wash.water_shower, 6);
        // After six hits, dust1, dust2 and their (1) copies are gone, dust1 (2) is still shown,
        // and the brush is still locked.
        Assert.False(Shown("dust1") || Shown("dust2") || Shown("dust1 (1)") || Shown("dust2 (1)"));
        Assert.True(Shown("dust1 (2)"));
        Assert.False(Enabled("brush-btn"));
        Hit(wash.water_shower, 1);
        Assert.DoesNotContain(new[] { "dust2 (2)", "dust1 (2)", "dust2 (3)", "dust1 (3)", "dust1 (4)" }, Shown);
        // The seventh hit is expected to clear the remaining dust, switch off the pipe's collider
        // and sprite, unlock the brush and start the fairy dust.
        Assert.False(wash.water_shower.GetComponent<BoxCollider>().enabled || wash.water_shower.GetComponent<SpriteRenderer>().enabled);
        Assert.True(wash.cleaning_brush.activeSelf && Enabled("brush-btn"));
        Assert.True(GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().isPlaying);
        // With the collider off, Engine.Trigger returns before calling the car, so an eighth hit
        // leaves count at 7.
        Hit(wash.water_shower, 1);
        Assert.Equal(7, GameObject.Find("car").GetComponent<COllider_Carwash>().count);
    }

    [Fact]
    public void BrushEndsOnTheFifthHit()
    {
        Jeep_wash_manger wash = WashedTo(1);
        Scenes.Click("brush-btn", wash.Button_2);
        Scenes.Run(2f);
        Assert.Equal(new Vector3(-3.91f, -0.7f, 0), At("cleaning-brush"));
        Hit(wash.cleaning_brush, 4);
        Assert.False(Enabled("spunch") || wash.spunch.activeSelf);
        // Only the fifth brush hit hands over to the sponge: its button enabled, the sponge active
        // and the brush inactive.
        Hit(wash.cleaning_brush, 1);
        Assert.True(Enabled("spunch") && wash.spunch.activeSelf && !wash.cleaning_brush.activeSelf);
    }

    [Fact]
    public void SpongeShowsFoamAndTheFifthHitShowsTheRest()
    {
        Jeep_wash_manger wash = WashedTo(2);
        Scenes.Click("spunch", wash.Button_3);
        Scenes.Run(2f);
        Hit(wash.spunch, 1);
        // One sponge hit is expected to show the first eight foam sprites, fog2 to fog2 (7); four
        // more, five in all, show fog2 (8) to fog2 (14) and re-enable the shower.
        Assert.True(Shown("fog2") && Shown("fog2 (7)") && !Shown("fog2 (8)"));
        Hit(wash.spunch, 4);
        Assert.True(Shown("fog2 (8)") && Shown("fog2 (14)") && Enabled("water-shower"));
    }

    [Fact]
    public void RinseEndsOnTheEighthHitAndNextSpringsIn()
    {
        Jeep_wash_manger wash = WashedTo(3);
        Scenes.Click("water-shower", wash.Button_1);
        Scenes.Run(2f);
        Assert.Equal(new Vector3(3.76f, -2.4f, 0), At("pipe (1)"));
        // Seven rinse hits clear fog2 to fog2 (7) and leave fog2 (8); the eighth clears fog2 (8)
        // to fog2 (14), Range(8, 7) being 8 to 14.
        Hit(wash.water_shower1, 7);
        Assert.False(Shown("fog2") || Shown("fog2 (7)"));
        Assert.True(Shown("fog2 (8)"));
        Hit(wash.water_shower1, 1);
        Assert.DoesNotContain(Enumerable.Range(8, 7), i => Shown("fog2 (" + i + ")"));
        // Two more seconds bring Next up from its load position at y -12 to -0.12 and push the
        // shower button out to (10, -2.5).
        Scenes.Run(2f);
        Assert.Equal(new Vector3(3.59f, -0.12f, 0), At("Next-button"));
        Assert.Equal(new Vector3(10f, -2.5f, 0), At("water-shower"));
    }

    [Fact]
    public void WashNextShowsAnInterstitialAndLoadsTheCustomisation()
    {
        Jeep_wash_manger wash = Wash(0);
        Scenes.Click("Next-button", wash.Next_Button);
        Assert.Equal("interstitial", renrevel.requests.Last());
        Assert.Equal("Jeep_Scene1", SceneManager.requested);
        Assert.Null(GameObject.Find("car"));
    }

    [Fact]
    public void ADisabledButtonsClickDoesNotReachItsMethod()
    {
        Jeep_wash_manger wash = Wash(0);
        Assert.True(Scenes.Click("water-shower", wash.Button_1));
        // The second click is refused because the first disabled the button, so Shower_counter
        // stays at 1; the paint button is expected to do the same.
        Assert.False(Scenes.Click("water-shower", wash.Button_1));
        Assert.Equal(1, wash.Shower_counter);
        Jeep_scene1_Manger scene = Scene1(0);
        Assert.True(Scenes.Click("color-btn", scene.Paint_Button));
        Assert.False(Scenes.Click("color-btn", scene.Paint_Button));
    }

    [Fact]
    public void CustomisationStartShowsTheChosenBody()
    {
        Scene1(3);
        Assert.Equal(new[] { "car-3-upper (1)" }, bodies.Where(Shown));
        Assert.Equal(new[] { "banner TOP_CENTER" }, renrevel.requests);
        Assert.Equal(new Vector3(7.23f, 4.35f, 0), At("small-car-8"));
    }

    [Fact]
    public void TyresCycleThroughFivePairsAndWrap()
    {
        string[] pairs = { "jeep-2-tyre", "car-3-tyre", "car-4-tyre", "car-8-tyre", "car-7-tyre" };
        Jeep_scene1_Manger scene = Scene1(0);
        for (int i = 0; i < 6; i++)
        {
            Scenes.Click("Tyre_Button", scene.Tyre_Button);
            Scenes.Run(1f);
            // Press i shows pair i mod 5 and no other, so the sixth press wraps back to
            // jeep-2-tyre; the interstitial is expected from the third press on, and Next at y
            // 1.01 from the fourth.
            Assert.Equal(new[] { pairs[i % 5] }, pairs.Where(p => Shown(p) && Shown(p + " (1)")));
            Assert.Equal(i >= 2, renrevel.requests.Contains("interstitial"));
            Assert.Equal(i >= 3, At("Next-button").y == 1.01f);
        }
    }

    [Fact]
    public void StickersShowOneAtATimeAndWrapAfterTheSixth()
    {
        string[] stickers = { "1", "1 (1)", "1 (2)", "1 (3)", "1 (4)", "1 (5)" };
        Jeep_scene1_Manger scene = Scene1(0);
        for (int i = 0; i < 7; i++)
        {
            Scenes.Click("Sticker_Button", scene.Sticker_Button);
            // Press i shows sticker i mod 6 only, so the seventh wraps back to 1; every press, the
            // first one included, leaves Next enabled and shown.
            Assert.Equal(new[] { stickers[i % 6] }, stickers.Where(Shown));
            Assert.True(Enabled("Next-button") && Shown("Next-button"));
        }
    }

    [Fact]
    public void PaintSlidesInTheColoursAndWhiteRevealsNext()
    {
        Jeep_scene1_Manger scene = Scene1(0);
        Scenes.Click("color-btn", scene.Paint_Button);
        Scenes.Run(1f);
        // Within 1 s the colour panel is expected to rise from y -10 to 0; red then paints car 0's
        // body without unlocking Next, and white unlocks it.
        Assert.Equal(new Vector3(-0.03f, 0f, 0f), At("colorobject"));
        Scenes.Click("color_button5", scene.color_button5);
        Assert.Equal(new Color(1f, 0f, 0f, 1f), GameObject.Find("small-jeep-1").GetComponent<SpriteRenderer>().color);
        Assert.False(Enabled("Next-button"));
        Scenes.Click("color_button2", scene.color_button2);
        Assert.Equal(new Color(1f, 1f, 1f, 1f), GameObject.Find("small-jeep-1").GetComponent<SpriteRenderer>().color);
        Assert.True(Enabled("Next-button") && Shown("Next-button"));
        scene = Scene1(1);
        Scenes.Click("color_button5", scene.color_button5);
        Assert.Equal(new Color(1f, 0f, 0f, 1f), GameObject.Find("car-3-upper").GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void FifthPairDrivesOffAndHomeAppearsOneSecondLater()
    {
        Jeep_scene1_Manger scene = DriveOff(0, 5);
        // Five presses end on car-7-tyre, the fifth pair; for car 0 the drive-off shows look in
        // place of bg and activates hide_5 alone.
        Assert.True(Shown("look") && !Shown("bg"));
        Assert.True(GameObject.Find("car-7-tyre").GetComponent<Animator>().enabled);
        Assert.True(GameObject.Find("lets drive the car").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { true, false, false, false }, new[] { scene.hide_5, scene.bg_2, scene.bg_3, scene.bg_4 }.Select(b => b.activeSelf));
        // DriveOff already ran 1 s after Next; three more frames leave Home hidden, and the
        // fourth, 2 s after Next, shows it.
        Scenes.Run(0.75f);
        Assert.False(Enabled("Home-Icon") || Shown("Home-Icon"));
        Scenes.Run(0.25f);
        Assert.True(Enabled("Home-Icon") && Shown("Home-Icon"));
    }

    [Fact]
    public void TheBackgroundOfTheChosenCarStaysWhateverTheTyres()
    {
        Jeep_scene1_Manger scene = DriveOff(3, 2);
        // The layer follows the car, not the tyres: car 3 gets bg_4 with two tyres, and car 2 gets
        // bg_3 with none, whose extra second also brings Home.
        Assert.Equal(new[] { false, false, false, true }, new[] { scene.hide_5, scene.bg_2, scene.bg_3, scene.bg_4 }.Select(b => b.activeSelf));
        scene = DriveOff(2, 0);
        Scenes.Run(1f);
        Assert.Equal(new[] { false, false, true, false }, new[] { scene.hide_5, scene.bg_2, scene.bg_3, scene.bg_4 }.Select(b => b.activeSelf));
        Assert.True(Enabled("Home-Icon") && Shown("Home-Icon"));
    }

    [Fact]
    public void HomeShowsAnAdAndLoadsStart()
    {
        Jeep_scene1_Manger scene = DriveOff(0, 1);
        Scenes.Run(1f);
        Scenes.Click("Home-Icon", scene.Home_Button);
        Assert.Equal("unity ad", renrevel.requests.Last());
        Assert.Equal("Start", SceneManager.requested);
    }

    [Fact]
    public void DriveOffBackgroundRecyclesItsLeftTileOnlyOnceFullyOffScreen()
    {
        Jeep_scene1_Manger scene = DriveOff(1, 4);
        Transform tile = scene.bg_2.transform.GetChild(0);
        Scenes.Run(1.25f);
        // Car 1 drives off on bg_2. The camera, where LoadJeep_Scene1 puts it, sees down to x ≈
        // -8.89 (5 × 16/9), and a 10-wide tile centred at -12.5 still reaches -7.5, so it stays
        // put; one frame later it is expected to have been moved to x 15.
        Assert.Equal(-12.5f, tile.position.x);
        Scenes.Run(0.25f);
        Assert.Equal(15f, tile.position.x);
    }

    [Fact]
    public void ScrollingMovesBySpeedTimesDirectionAndCarriesTheCamera()
    {
        Engine.Clear();
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        ScrollingScript layer = new GameObject("layer", typeof(ScrollingScript)).GetComponent<ScrollingScript>();
        layer.direction = new Vector2(-1f, 0.5f);
        layer.isLinkedToCamera = true;
        // One half-second frame moves the layer by (-5, 2.5), the direction times 0.5 s times a
        // speed of 10 on each axis, and the linked camera moves by the same amount.
        Engine.Frame(0.5f);
        Assert.Equal(new Vector3(-5f, 2.5f, 0), layer.transform.position);
        Assert.Equal(new Vector3(-5f, 2.5f, 0), camera.transform.position);
    }
}
