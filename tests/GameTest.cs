using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state: tests run one at a time, each from a fresh world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host joins it, with an empty save folder, and drives it through the
// host's commands.
public abstract class GameTest
{
    protected static readonly string Save = Path.Combine(Path.GetTempPath(), "boatracing-tests");

    protected GameTest()
    {
        if (Directory.Exists(Save)) Directory.Delete(Save, true);
        Host.Start(Save);
    }

    protected static List<string> Do(params string[] commands)
    {
        List<string> output = new List<string>();
        foreach (string command in commands) output.AddRange(Host.Execute(command));
        return output;
    }

    protected static List<string> Shown()
    {
        return Host.Execute("show");
    }

    protected static void AssertShown(string line)
    {
        Assert.Contains(line, Shown());
    }

    protected static void AssertNoErrors()
    {
        Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception") || l.StartsWith("Error"));
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static void ToMenu()
    {
        Do("wait 10");
        Assert.Equal("Menu", Engine.LoadedScene);
    }

    protected static void SetControl(string control)
    {
        Do("click OPTIONS", "choose " + control, "click BACK");
    }

    // A single race on the first track and boat; extra choices (e.g. "choose 1 BOT") before GO !.
    protected static void StartRace(params string[] settings)
    {
        Do("click START RACE", "click SINGLE RACE", "click NEXT", "click NEXT");
        Do(settings);
        Do("click GO !");
    }

    // Takes a boat through every waypoint, one a frame, for that many laps.
    protected static void DriveLaps(GameObject boat, int laps)
    {
        Calculator calculator = boat.GetComponent<Calculator>();
        for (int n = 0; n < laps * calculator.waypoints.Length; n++)
        {
            boat.transform.position = calculator.waypoints[calculator.currentWaypoint].position + Vector3.up;
            Engine.Step();
        }
    }

    protected static List<Player> Racers()
    {
        return GUIMain.courses.getPlayers().Cast<Player>().ToList();
    }
}
