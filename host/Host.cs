// The start: a host example that plays the Unity player's part for the game. It registers the
// stand-in scenes (just the named objects and components that the game's code looks up; no scene
// files) and the resources (prefabs, the GUI skin, blank placeholder textures), loads the first
// scene, runs the frame loop and turns typed commands into the player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
    public const string FirstScene = "Splash";

    // Water level 0; the course runs around an island, from the start line north, east, south
    // and back west, between walls tagged Terrain.
    private const float West = 0f, East = 120f, South = -50f, North = 150f, HalfWidth = 20f;

    public static void Setup(string saveFolder)
    {
        Engine.Reset();
        // The game shows times in the current culture; the player runs it invariant.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
        Librairies library = new Librairies();

        Engine.RegisterScene(FirstScene, () =>
        {
            GameObject splash = new GameObject("Splash");
            splash.AddComponent<GUISplashScreen>();
            splash.AddComponent<TimedSceneLoader>().Scene = "Logo";
        });
        Engine.RegisterScene("Logo", () => new GameObject("Logo").AddComponent<GUIBrinelin>());
        Engine.RegisterScene("Menu", () =>
        {
            new GameObject("Menu").AddComponent<InstanciateMenu>();
            new GameObject("Directional light").AddComponent<Light>();
        });
        foreach (Circuit circuit in library.getCircuits().circuits)
        {
            Engine.RegisterScene(circuit.Scene, BuildCircuit);
            Engine.RegisterResource(circuit.TexturePresent, new Texture2D());
        }

        Engine.RegisterPrefab("DataManager", go =>
        {
            go.AddComponent<GUIMain>();
            go.AddComponent<GUIDecompte>();
        });
        Engine.RegisterPrefab("Checkpoint", go =>
        {
            go.AddComponent<ManagerRayons>();
            Child(go, "Rayons");
        });
        foreach (Boat boat in library.getBoats().boats)
        {
            Engine.RegisterPrefab(boat.ObjectName, BuildBoat);
            Engine.RegisterPrefab(boat.ObjectName + "_model", go => go.AddComponent<Renderer>());
        }
        Engine.RegisterPrefab("Mine", go =>
        {
            go.AddComponent<NamePoseur>();
            Box(go, new Vector3(4f, 4f, 4f), true);
            go.tag = "Mine";
        });
        Engine.RegisterPrefab("Explosion", go => go.AddComponent<TimedObjectDestructor>());
        Engine.RegisterPrefab("Impact", go => go.AddComponent<TimedObjectDestructor>());
        Engine.RegisterResource("GUISkinMenu", new GUISkin());
        foreach (string texture in new[] { "btn_turbo", "btn_mine", "btn_left", "btn_right", "btn_up", "btn_bottom", "crown", "overlay", "UI Btn Facebook", "UI Btn Twitter" })
            Engine.RegisterResource(texture, new Texture2D());
    }

    public static void Start(string saveFolder)
    {
        Setup(saveFolder);
        Engine.LoadScene(FirstScene);
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    private static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    private static GameObject Placed(string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        return go;
    }

    private static void BuildBoat(GameObject go)
    {
        go.AddComponent<Drive>();
        Box(go, new Vector3(3f, 3f, 10f), false);
        go.AddComponent<Calculator>();
        go.AddComponent<ControlManage>();
        go.AddComponent<ControlTouch>();
        go.AddComponent<ManagerAttack>();
        go.AddComponent<ManagerTrail>();
        Child(go, "Trail - Left").AddComponent<ImprovedTrail>();
        Child(go, "Trail - Right").AddComponent<ImprovedTrail>();
        go.AddComponent<IARadar>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Renderer>();
    }

    private static void BuildCircuit()
    {
        new GameObject("Main").AddComponent<Data>();
        GameObject checkpoints = new GameObject("Checkpoints");
        Vector3[] points =
        {
            new Vector3(West, 0f, 80f), new Vector3(West, 0f, North), new Vector3(East / 2, 0f, North), new Vector3(East, 0f, North),
            new Vector3(East, 0f, 50f), new Vector3(East, 0f, South), new Vector3(East / 2, 0f, South), new Vector3(West, 0f, South)
        };
        for (int n = 0; n < points.Length; n++)
        {
            GameObject checkpoint = Child(checkpoints, "Checkpoint" + (n + 1));
            checkpoint.transform.position = points[n];
            checkpoint.AddComponent<DrawWaypointGizmos>();
            checkpoint.AddComponent<ReferenceObject>();
        }
        Placed("Depart", Vector3.zero).AddComponent<DrawWaypointGizmos>();
        new GameObject("Tremplins");
        GameObject attacks = new GameObject("Attacks");
        GameObject turbo = Child(attacks, "Turbo");
        turbo.transform.position = new Vector3(3f, 0f, 30f);
        turbo.tag = "attack_turbo";
        Box(turbo, new Vector3(6f, 4f, 6f), true);
        GameObject mine = Child(attacks, "MinePickup");
        mine.transform.position = new Vector3(-5f, 0f, 30f);
        mine.tag = "attack_mine";
        Box(mine, new Vector3(6f, 4f, 6f), true);
        new GameObject("Arrow").AddComponent<Fleche>();
        new GameObject("Camera").AddComponent<CameraSources>();
        foreach (string text in new[] { "GuiChrono", "GuiChronoTour", "GuiChronoTourDifference", "GuiNbTours", "GuiPosition", "GUIMessage" })
            new GameObject(text).AddComponent<GUIText>();
        GameObject joystick = new GameObject("Joystick");
        joystick.AddComponent<GUITexture>().pixelInset = new Rect(60f, 60f, 200f, 200f);
        joystick.AddComponent<Joystick>();
        new GameObject("JoystickZone").AddComponent<GUITexture>().pixelInset = new Rect(60f, 60f, 200f, 200f);
        GameObject water = Placed("Water", new Vector3(East / 2, -50f, (North + South) / 2));
        water.AddComponent<FloatableWater>();
        Box(water, new Vector3(1000f, 100f, 1000f), true);
        // Outer walls, then the island inside the loop.
        Wall(new Vector3(West - HalfWidth - 1f, 0f, (North + South) / 2), new Vector3(2f, 10f, North - South + 2 * HalfWidth + 4f));
        Wall(new Vector3(East + HalfWidth + 1f, 0f, (North + South) / 2), new Vector3(2f, 10f, North - South + 2 * HalfWidth + 4f));
        Wall(new Vector3(East / 2, 0f, South - HalfWidth - 1f), new Vector3(East + 2 * HalfWidth + 4f, 10f, 2f));
        Wall(new Vector3(East / 2, 0f, North + HalfWidth + 1f), new Vector3(East + 2 * HalfWidth + 4f, 10f, 2f));
        Wall(new Vector3(East / 2, 0f, (North + South) / 2), new Vector3(East - 2 * HalfWidth, 10f, North - South - 2 * HalfWidth));
    }

    private static void Wall(Vector3 center, Vector3 size)
    {
        GameObject wall = Placed("Wall", center);
        wall.tag = "Terrain";
        Box(wall, size, false);
    }

    // Runs one command line; returns what it prints.
    public static List<string> Execute(string line)
    {
        List<string> output = new List<string>();
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return output;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                GUI.QueueClick(rest);
                Settle(output);
                break;
            case "choose":
                GUI.QueueChoice(rest);
                Settle(output);
                break;
            case "slide":
                GUI.QueueSlide(Number(rest));
                Settle(output);
                break;
            case "key":
                Input.PressKey(rest);
                Engine.Step();
                Engine.Step();
                break;
            case "axis":
                Input.SetAxis(words[1], Number(words[2]));
                Engine.Step();
                break;
            case "touch":
                List<Vector2> fingers = new List<Vector2>();
                for (int n = 1; n + 1 < words.Length; n += 2) fingers.Add(new Vector2(Number(words[n]), Number(words[n + 1])));
                Input.SetTouches(fingers.ToArray());
                Engine.Step();
                break;
            case "lift":
                Input.Lift();
                Engine.Step();
                Engine.Step();
                break;
            case "wait":
                Engine.Run(Number(rest));
                break;
            case "show":
                output.AddRange(Engine.Screen);
                foreach (GameObject go in Engine.Objects())
                {
                    GUIText text = go.GetComponent<GUIText>();
                    if (text != null && text.enabled && go.activeInHierarchy) output.Add("GUIText " + go.name + ": " + text.text);
                    if (go.GetComponent<Rigidbody>() != null) output.Add("Body " + go.name + " at " + go.transform.position);
                }
                break;
            case "quit":
                Engine.QuitRequested = true;
                break;
            default:
                output.Add("Unknown command: " + words[0]);
                break;
        }
        return output;
    }

    // The frame that takes the queued input, then one more so the screen shows its result.
    private static void Settle(List<string> output)
    {
        Engine.Step();
        string dropped = GUI.DropPending();
        if (dropped != null) output.Add("Nothing on screen takes: " + dropped);
        Engine.Step();
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static int Main(string[] args)
    {
        Engine.Echo = true;
        Start(args.Length > 0 ? args[0] : Path.GetFullPath("save"));
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            foreach (string printed in Execute(line)) Console.WriteLine(printed);
        }
        return 0;
    }
}
