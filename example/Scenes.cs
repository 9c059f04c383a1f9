/*
 * Builds the scene that Engine.Load asks for: 0 gets the splash object, 1 the menu and ad caller,
 * and every other number goes to BuildLevel. Each scene then gets the analytics object. Only after
 * all objects exist does Build pass every MonoBehaviour to Fill, which sets each public field
 * still null from the object whose name matches the field. BuildLevel adds the jeep and its
 * wiring, the pedal buttons, wheels, cameras, text, people, sounds, tagged markers and ground,
 * then places fixed positions and prints them along with the button rects. Fields that BuildLevel
 * sets directly are non-null by then, so Fill leaves them as they are.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene's objects, components and inspector values, as the scene files would hold
/// them: 0 the splash, 1 the menu, 2 to 7 the levels.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The level's pedals and pause button, in GUI pixels (y down): x, y, width, height.
    /// </summary>
    static readonly string[] buttonNames = { "Acc", "Brake", "Reverse", "Pause" };
    /// <summary>
    /// Paired by index with buttonNames; Acc covers x 1140 to 1260 and y 500 to 680, near the
    /// bottom-right corner of the 1280 by 720 screen.
    /// </summary>
    static readonly Rect[] buttonRects = { new Rect(1140, 500, 120, 180), new Rect(1000, 560, 120, 120), new Rect(860, 560, 120, 120), new Rect(1180, 20, 80, 80) };

    /// <summary>
    /// The jeep's wheel colliders, by object name.
    /// </summary>
    public static readonly string[] wheels = { "FL", "FR", "RL", "RR" };

    static readonly string[] places = { "ArmyJeep", "HitPoint3", "HitPoint4", "HitPoint5", "HitPoint6", "point1", "point2", "point3", "point4", "BusEndPoint" };
    /// <summary>
    /// Paired by index with places: the jeep at the origin, the hit points 100 away along each
    /// axis, the points 1000 away, and BusEndPoint 50 ahead on z.
    /// </summary>
    static readonly Vector3[] placeValues = { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(-100, 0, 0), new Vector3(0, 0, 100), new Vector3(0, 0, -100), new Vector3(1000, 0, 0), new Vector3(-1000, 0, 0), new Vector3(0, 0, 1000), new Vector3(0, 0, -1000), new Vector3(0, 0, 50) };

    public static void Build(int level)
    {
        if (level == 0)
        {
            Add("Splash", typeof(AudioSource), typeof(TapToContinue));
        }
        else if (level == 1)
        {
            Add("MainMenu", typeof(AudioSource), typeof(MainMenuScript));
            Add("AdCallerObject", typeof(AdCallerScript));
        }
        else
        {
            BuildLevel(level);
        }
        Add("GoogleAnalytics", typeof(GoogleAnalyticsV3));
        // Fill runs only after every object above exists, so a field naming a later-added object
        // still finds it. Load calls Awake only after this returns, so Fill sees the fields before
        // any Awake sets them.
        foreach (GameObject o in Engine.objects.ToArray())
        {
            // Only MonoBehaviour components are filled; engine components such as Camera keep
            // their defaults.
            foreach (Component c in o.GetComponents(typeof(MonoBehaviour)))
                Fill(c);
        }
    }

    static void BuildLevel(int level)
    {
        GameObject jeep = Add("ArmyJeep", typeof(Rigidbody), typeof(AudioSource), typeof(CanControlScript), typeof(ArmyPickingScript4));
        Add("ArmyJeepGameObject").transform.parent = jeep.transform;
        CanControlScript controls = jeep.GetComponent<CanControlScript>();
        controls.Player_Jeeb = jeep;
        controls.ReverseTopSpeed = -20;
        jeep.GetComponent<ArmyPickingScript4>().CanControls = controls;

        GameObject buttons = Add("Buttons");
        for (int i = 0; i < buttonNames.Length; i++)
        {
            GameObject button = Add(buttonNames[i], typeof(GUITexture));
            button.transform.parent = buttons.transform;
            Rect r = buttonRects[i];
            // Converts to screen pixels with y up: Acc's y becomes 720 - 500 - 180 = 40. A click
            // at GUI point (1200, 600) is stored as (1200, 120), which falls inside y 40 to 220.
            button.GetComponent<GUITexture>().screenRect = new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);
        }
        foreach (string wheel in wheels)
            Add(wheel, typeof(WheelCollider)).GetComponent<WheelCollider>().radius = 0.4f;

        GameObject mainCamera = Add("MainCamera", typeof(Camera));
        mainCamera.tag = "MainCamera";
        // Disabled, so Camera.main returns null until a script enables this camera.
        mainCamera.GetComponent<Camera>().enabled = false;
        foreach (string camera in new[] { "AnimationCamera", "ArmyManCamera", "DestructionAnimationCamera", "DestructionAnimationCamera1" })
            Add(camera, typeof(Camera));
        Add("IntroCamera", typeof(Camera), typeof(StartCamCtrl)).GetComponent<StartCamCtrl>().gameCam = mainCamera.GetComponent<Camera>();
        Add("startPos").transform.position = new Vector3(0, 30, -60);
        Add("endPos").transform.position = new Vector3(0, 5, -10);

        Add("AutoTyping", typeof(GUIText), typeof(AudioSource), typeof(typing_script));
        // Only levels up to 6 get AutoTyping1; on level 7 a field of that name gets a new object
        // from Named.
        if (level <= 6)
            Add("AutoTyping1", typeof(GUIText), typeof(AudioSource), typeof(typing_script1));
        for (int i = 1; i <= 6; i++)
            Add("ArmyMan" + i, typeof(Animation));
        foreach (string sound in new[] { "alarm", "AlaramSound", "Ignition_Sound" })
            Add(sound, typeof(AudioSource));
        string[] glowTags = { "Majic", "Majic1", "Majic2" };
        for (int i = 0; i < glowTags.Length; i++)
            Add("GlowPoint" + (i + 1), typeof(Collider)).tag = glowTags[i];
        foreach (string ground in new[] { "Terrain", "Road" })
            Add(ground).tag = ground;
        for (int i = 0; i < places.Length; i++)
            Named(places[i]).transform.position = placeValues[i];

        Console.WriteLine("places: " + string.Join(", ", places.Select(p => p + " " + Named(p).transform.position)));
        Console.WriteLine("buttons (GUI pixels x, y, width, height): " + string.Join(", ", buttonNames.Select((b, i) => b + " " + buttonRects[i])));
    }

    static GameObject Add(string name, params Type[] components)
    {
        GameObject o = new GameObject(name);
        foreach (Type type in components)
            o.AddComponent(type);
        return o;
    }

    /// <summary>
    /// The scene's object of that name, active or not; a new plain one where there is none.
    /// </summary>
    static GameObject Named(string name)
    {
        return Engine.objects.Find(o => o.name == name) ?? new GameObject(name);
    }

    /// <summary>
    /// Gives each public engine-typed field left empty what the scene would hold, named after
    /// the field: the scene's object of that name (or its component), a blank texture or clip,
    /// or a skin with 30 custom styles named by their index.
    /// </summary>
    static void Fill(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            string name = field.Name;
            // A field that already holds a value, such as one set in BuildLevel, is kept.
            if (field.GetValue(script) != null)
                continue;
            // A component field takes the named object's component of that type, or null where the
            // object has none. A skin's 30 styles are named 0 to 29, so a style fetched by index
            // shows its number in GUI lines.
            if (type == typeof(GameObject))
                field.SetValue(script, Named(name));
            else if (type == typeof(Transform))
                field.SetValue(script, Named(name).transform);
            else if (typeof(Component).IsAssignableFrom(type))
                field.SetValue(script, Named(name).GetComponent(type));
            else if (typeof(Texture).IsAssignableFrom(type))
                field.SetValue(script, new Texture2D { name = name });
            else if (type == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = name });
            else if (type == typeof(GUISkin))
                field.SetValue(script, new GUISkin { name = name, customStyles = Enumerable.Range(0, 30).Select(i => new GUIStyle { name = i.ToString() }).ToArray() });
        }
    }
}
