/*
 * Rebuilds each scene as plain objects carrying the names the scene scripts look up, hidden or
 * shown and with buttons enabled or not, then wires the tool and background objects into the
 * manager's fields and returns the manager. Both loads clear the engine first, so only one scene
 * exists at a time. Callers then advance time with Run, whose first frame fires Start, press
 * buttons through Click, hit the car through Engine.Trigger, and print the state with Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part for the start program and the tests: loads a scene by creating the objects
/// the scripts find by name, runs frames, routes clicks and prints what a player would see.
/// </summary>
public static class Scenes
{
    static readonly string[] bodies = { "small-jeep-1", "car-3-upper", "car-2-upper", "car-3-upper (1)" };

    /// <summary>"fog2", "fog2 (1)" .. "fog2 (last)".</summary>
    static IEnumerable<string> Numbered(string name, int last)
    {
        return new[] { name }.Concat(Enumerable.Range(1, last).Select(i => name + " (" + i + ")"));
    }

    /// <summary>
    /// shown sets the enabled flag of whichever of SpriteRenderer, tk2dButton and Animator the
    /// object was created with, so a button made with shown false refuses clicks; components added
    /// later keep their own default.
    /// </summary>
    static GameObject Make(string name, bool shown, params Type[] components)
    {
        GameObject g = new GameObject(name, components);
        if (g.GetComponent<SpriteRenderer>() != null) g.GetComponent<SpriteRenderer>().enabled = shown;
        if (g.GetComponent<tk2dButton>() != null) g.GetComponent<tk2dButton>().enabled = shown;
        if (g.GetComponent<Animator>() != null) g.GetComponent<Animator>().enabled = shown;
        return g;
    }

    /// <summary>
    /// Tools start inactive, so GameObject.Find cannot see them and Engine.Trigger drops their hits
    /// until a script activates them; the BoxCollider is what Engine.Trigger passes to the car, and
    /// without one every hit is dropped.
    /// </summary>
    static GameObject Tool(string name, Vector3 at)
    {
        GameObject g = Make(name, true, typeof(SpriteRenderer), typeof(BoxCollider));
        g.transform.localPosition = at;
        g.SetActive(false);
        return g;
    }

    public static Jeep_wash_manger LoadWash()
    {
        Engine.Clear();
        // The two small cars have no components; only their positions matter, and the tests expect
        // Start to set them.
        new GameObject("small-car-8");
        new GameObject("small-car-8 (1)");
        // Bodies, the 18 foam sprites fog2 to fog2 (17) and the spare brush and sponge sprites
        // start hidden; the ten dust sprites below start shown.
        foreach (string n in bodies.Concat(Numbered("fog2", 17)).Concat(new[] { "cleaning-brush (1)", "spunchwash (1)" }))
            Make(n, false, typeof(SpriteRenderer));
        foreach (string n in Numbered("dust1", 4).Concat(Numbered("dust2", 4)))
            Make(n, true, typeof(SpriteRenderer));
        // Only the shower and Next buttons are clickable at load; the tests expect brush and
        // sponge to become clickable as the stage before each one ends.
        foreach (string n in new[] { "water-shower", "brush-btn", "spunch", "Next-button" })
            Make(n, n == "water-shower" || n == "Next-button", typeof(tk2dButton), typeof(Animator));
        // Next waits off screen until the rinse springs it in.
        GameObject.Find("Next-button").transform.localPosition = new Vector3(3.59f, -12f, 0);
        new GameObject("Spiral_02.1.2 Fairydust", typeof(ParticleSystem));

        // The collider script sits on an object named car, which the start program and the tests
        // look up to send hits to.
        COllider_Carwash car = new GameObject("car", typeof(COllider_Carwash)).GetComponent<COllider_Carwash>();
        Jeep_wash_manger manger = new GameObject("wash manger", typeof(Jeep_wash_manger)).GetComponent<Jeep_wash_manger>();
        // Each tool object is shared, and the names are one apart: the manager's water_shower is
        // the car's water_shower1, and the manager's water_shower1 is the car's water_shower2. The
        // pipes wait off screen right at x 12, brush and sponge off screen left at x -12.
        manger.water_shower = car.water_shower1 = Tool("pipe", new Vector3(12f, -2.4f, 0));
        manger.water_shower1 = car.water_shower2 = Tool("pipe (1)", new Vector3(12f, -2.4f, 0));
        manger.cleaning_brush = car.cleaning_brush1 = Tool("cleaning-brush", new Vector3(-12f, -0.7f, 0));
        manger.spunch = car.spunch1 = Tool("spunchwash", new Vector3(-12f, 2.2f, 0));
        new GameObject("analytics", typeof(analytics)).GetComponent<analytics>().scenenname = "wash";
        return manger;
    }

    public static Jeep_scene1_Manger LoadJeep_Scene1()
    {
        Engine.Clear();
        new GameObject("small-car-8");
        new GameObject("small-car-8 (1)");
        foreach (string n in bodies.Concat(Numbered("1", 5)).Append("look"))
            Make(n, false, typeof(SpriteRenderer));
        foreach (string n in new[] { "jeep-2-tyre", "car-3-tyre", "car-4-tyre", "car-8-tyre", "car-7-tyre" }.SelectMany(n => Numbered(n, 1)))
            Make(n, false, typeof(SpriteRenderer), typeof(Animator));
        // look gets its Animator after Make, so it is disabled here by hand; Make only touches
        // components passed at creation.
        GameObject.Find("look").AddComponent<Animator>().enabled = false;
        Make("bg", true, typeof(SpriteRenderer));
        foreach (string n in new[] { "Tyre_Button", "Sticker_Button", "color-btn" }.Concat(Enumerable.Range(1, 6).Select(i => "color_button" + i)))
            Make(n, true, typeof(tk2dButton));
        Make("Next-button", false, typeof(tk2dButton), typeof(SpriteRenderer));
        Make("Home-Icon", false, typeof(tk2dButton), typeof(SpriteRenderer));
        new GameObject("colorobject").transform.localPosition = new Vector3(-0.03f, -10f, 0);
        new GameObject("Hit_03", typeof(ParticleSystem));
        new GameObject("lets drive the car", typeof(AudioSource));
        new GameObject("Main Camera", typeof(Camera)).transform.localPosition = new Vector3(0, 0, -10f);

        Jeep_scene1_Manger manger = new GameObject("scene1 manger", typeof(Jeep_scene1_Manger)).GetComponent<Jeep_scene1_Manger>();
        GameObject[] hide = Enumerable.Range(1, 6).Select(i => new GameObject("hide_" + i)).ToArray();
        manger.hide_1 = hide[0]; manger.hide_2 = hide[1]; manger.hide_3 = hide[2];
        manger.hide_4 = hide[3]; manger.hide_5 = hide[4]; manger.hide_6 = hide[5];
        manger.bg_2 = new GameObject("bg_2");
        manger.bg_3 = new GameObject("bg_3");
        manger.bg_4 = new GameObject("bg_4");
        // The drive-off backgrounds: a looping layer of three tiles, inactive until chosen.
        foreach (GameObject layer in new[] { manger.hide_5, manger.bg_2, manger.bg_3, manger.bg_4 })
        {
            layer.AddComponent<ScrollingScript>().isLooping = true;
            for (int i = 0; i < 3; i++)
            {
                // Each tile is 10 wide and placed at local x 0, 10 and 20, edge to edge; the "
                // tile " in its name keeps it out of Show's list of shown sprites.
                GameObject tile = new GameObject(layer.name + " tile " + i, typeof(SpriteRenderer));
                tile.GetComponent<SpriteRenderer>().size = new Vector2(10f, 10f);
                tile.transform.SetParent(layer.transform);
                tile.transform.localPosition = new Vector3(i * 10f, 0, 0);
            }
            // FindObjectsOfType skips inactive layers, so Engine.Frame neither starts nor updates
            // their ScrollingScript until a script activates the layer.
            layer.SetActive(false);
        }
        new GameObject("analytics", typeof(analytics)).GetComponent<analytics>().scenenname = "Jeep_Scene1";
        return manger;
    }

    /// <summary>Runs the engine's frames for the given time, a quarter second each.</summary>
    public static void Run(float seconds)
    {
        // The loop counts quarter seconds while t < seconds: 2.5 gives ten frames, 0.75 three, a
        // time that is not a multiple, such as 0.1, rounds up to one whole frame, and 0 gives
        // none.
        for (float t = 0; t < seconds; t += 0.25f) Engine.Frame(0.25f);
    }

    /// <summary>
    /// A click reaches the method only while the button's object is active and its tk2dButton
    /// enabled, as the toolkit does.
    /// </summary>
    public static bool Click(string button, Action press)
    {
        // GameObject.Find skips inactive objects, so a button on an inactive object reports
        // disabled; a found object without a tk2dButton would throw here.
        GameObject b = GameObject.Find(button);
        if (b == null || !b.GetComponent<tk2dButton>().enabled)
        {
            Console.WriteLine("click " + button + ": the button is disabled");
            return false;
        }
        Console.WriteLine("click " + button);
        press();
        return true;
    }

    public static void Show(string step)
    {
        Console.WriteLine("== " + step);
        Console.WriteLine("   shown: " + string.Join(", ", Object.FindObjectsOfType<SpriteRenderer>()
            .Where(r => r.enabled && !r.name.Contains(" tile "))
            .Select(r => r.name + (r.color.r + r.color.g + r.color.b < 3f ? " " + r.color : "") + (r.GetComponent<Animator>()?.enabled == true ? " animating" : ""))));
        Console.WriteLine("   buttons enabled: " + string.Join(", ", Object.FindObjectsOfType<tk2dButton>().Where(b => b.enabled).Select(b => b.name)));
        // An iTween only disables itself when done and stays on its object, and FindObjectsOfType
        // ignores the enabled flag, so this lists every object tweened since the load, at its
        // current position; Distinct folds the repeats of an object with several tweens.
        Console.WriteLine("   moved: " + string.Join(", ", Object.FindObjectsOfType<iTween>().Select(t => t.name + " " + t.transform.localPosition).Distinct()));
        foreach (ScrollingScript s in Object.FindObjectsOfType<ScrollingScript>())
            Console.WriteLine("   background " + s.name + ", tiles at x: " + string.Join(", ", Enumerable.Range(0, s.transform.childCount).Select(i => s.transform.GetChild(i).position.x.ToString("0.00"))));
        Console.WriteLine("   sounds playing: " + string.Join(", ", Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.name)));
        // Loading a scene does not empty renrevel.requests, so ads asked for in the wash are still
        // listed in the customisation.
        Console.WriteLine("   ads: " + string.Join(", ", renrevel.requests) + "; scene asked for: " + SceneManager.requested);
    }
}
