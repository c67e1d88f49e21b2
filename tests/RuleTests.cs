/*
 * Two xUnit classes run the game through the host commands of the GameTest base, each test from an
 * emptied save folder. LinkTests follows behaviour that passes from one script to another during a
 * race or across a restart, while RuleTests checks one rule at a time: lap timing and its formats,
 * ranking, points and unlocks, menu back-navigation, the json reader, file encoding, history
 * ordering, attacks and control switching. Most tests reach the menu, start a race with chosen
 * settings, wait for it to begin, and then move boats directly or step frames with Engine.Step.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// Scripts that hand on to one another: AI steering, the recovery point, the joystick finish and
// the championship save.
public class LinkTests : GameTest
{
    /// <summary>
    /// Index into Racers(); in these races index 0 is the human boat and the later indexes are
    /// bots, as the ControlIA checks below confirm.
    /// </summary>
    private static GameObject Boat(int n)
    {
        return Racers()[n].getGameObjectBoat();
    }

    private static void FinishAll(int laps)
    {
        // Racers finish in list order, so racer 0 takes position 1; the short wait then lets the
        // end-of-race handling run.
        foreach (Player player in Racers()) DriveLaps(player.getGameObjectBoat(), laps);
        Do("wait 0.1");
    }

    private static json Saved(int index)
    {
        // Each entry of the "championship" array is read by index; these tests use 1 for level, 2
        // for nbtours, 3 for nbIA, 4 for currentCourse and 5 for Classement.
        return ManagerSerializer.getChampionship().getArray("championship").getObject(index);
    }

    // AI boats drive through ControlIA once the race starts; the human's Drive follows the axes.
    [Fact]
    public void IARadarDrivesThroughControlIA()
    {
        ToMenu();
        SetControl("KEYBOARD");
        StartRace("choose 1 BOT", "choose 2 LAPS");
        GameObject human = Boat(0), ai = Boat(1);
        Vector3 humanStart = human.transform.position, aiStart = ai.transform.position;
        // After 2 s the bot's ControlIA already asks for full torque, but neither Drive has taken
        // any input yet and neither boat has moved along z (checked to 2 decimals).
        Do("axis Vertical 0.5", "axis Horizontal -0.3", "wait 2");
        Assert.False(human.GetComponent<ControlIA>().enabled);
        Assert.True(ai.GetComponent<ControlIA>().enabled);
        Assert.Equal(1f, ai.GetComponent<ControlIA>().inputTorque);
        Assert.Equal(0f, ai.GetComponent<Drive>().inputTorque);
        Assert.Equal(0f, human.GetComponent<Drive>().inputTorque);
        Assert.Equal(aiStart.z, ai.transform.position.z, 2);
        Assert.Equal(humanStart.z, human.transform.position.z, 2);
        // By 5 s the race is under way: the bot's Drive copies ControlIA and has moved more than 2
        // units, and the human's Drive holds the axis values 0.5 and -0.3.
        Do("wait 3");
        Assert.Equal(ai.GetComponent<ControlIA>().inputTorque, ai.GetComponent<Drive>().inputTorque);
        Assert.Equal(ai.GetComponent<ControlIA>().inputSteer, ai.GetComponent<Drive>().inputSteer);
        Assert.True(ai.transform.position.z - aiStart.z > 2f);
        Assert.Equal(0.5f, human.GetComponent<Drive>().inputTorque);
        Assert.Equal(-0.3f, human.GetComponent<Drive>().inputSteer);
    }

    // A stopped boat goes back to its start, then to the last waypoint reached, facing the next.
    [Fact]
    public void RecoveryPoint()
    {
        ToMenu();
        SetControl("KEYBOARD");
        StartRace("choose 1 BOT", "choose 2 LAPS");
        GameObject boat = Boat(0);
        Calculator calculator = boat.GetComponent<Calculator>();
        // away is a point far from the start; only x and z are compared after each reset, so the
        // boat's height may differ.
        Vector3 start = boat.transform.position, away = new Vector3(100f, 1f, -40f);
        Vector3 first = calculator.waypoints[0].position, second = calculator.waypoints[1].position;
        Do("wait 3.5");
        // Before any waypoint is reached, the recovery point is the start and the boat is turned
        // to face waypoint 0.
        Assert.True((start - calculator.positionRetour).magnitude < 0.1f);
        Assert.Equal(first, calculator.lookAtRetour);
        boat.transform.position = away;
        Do("wait 3.5");
        Assert.Equal(start.x, boat.transform.position.x, 1);
        Assert.Equal(start.z, boat.transform.position.z, 1);
        // A dot product above 0.99 means the boat faces within about 8 degrees of the direction to
        // the first waypoint.
        Assert.True(Vector3.Dot(boat.transform.forward, (first - start).normalized) > 0.99f);
        boat.transform.position = first + Vector3.up;
        // A single frame on waypoint 0 is enough to move the recovery point there and its look-at
        // target to waypoint 1.
        Engine.Step();
        Assert.Equal(first, calculator.positionRetour);
        Assert.Equal(second, calculator.lookAtRetour);
        boat.transform.position = away;
        Do("wait 3.5");
        Assert.Equal(first.x, boat.transform.position.x, 1);
        Assert.Equal(first.z, boat.transform.position.z, 1);
        Assert.True(Vector3.Dot(boat.transform.forward, (second - first).normalized) > 0.99f);
    }

    // With the joystick, the human's finish hides the stick and the race still ends.
    [Fact]
    public void JoystickFinish()
    {
        ToMenu();
        SetControl("JOYSTICK");
        StartRace("choose 1 BOT", "choose 2 LAPS");
        Do("wait 3.5");
        GUITexture zone = Find<GUITexture>("JoystickZone"), stick = Find<GUITexture>("Joystick");
        Assert.True(zone.enabled && stick.enabled);
        DriveLaps(Boat(0), 2);
        Do("wait 0.1");
        // Ending the human's race while the bot is still racing must not throw inside the joystick
        // GUI code.
        Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception in"));
        Assert.False(zone.enabled);
        Assert.False(stick.enabled);
        AssertShown("GUIText GUIMessage: POSITION 1");
        DriveLaps(Boat(1), 2);
        Do("wait 0.1");
        // Once the bot finishes, the game returns to the Menu scene with positions 1 and 2 and the
        // NEXT button shown.
        Assert.Equal("Menu", Engine.LoadedScene);
        Assert.Equal(new[] { 1, 2 }, Racers().Select(p => p.position).ToArray());
        AssertShown("Button: NEXT");
    }

    // Saves after a resumed race keep the championship's settings, not the menus' defaults.
    [Fact]
    public void ChampionshipSaveAfterResume()
    {
        ToMenu();
        // The championship is set to EASY, 1 bot and 2 laps; later saves are checked against these
        // choices.
        Do("click START RACE", "click CHAMPIONSHIP", "click NEXT", "choose EASY", "choose 1 BOT", "choose 2 LAPS", "click GO !", "wait 3.5");
        FinishAll(2);
        Do("click NEXT");
        Assert.Equal(1, Saved(4).getNumber("currentCourse"));
        // Two tracks only: set the save back to race 1 so the resumed race is followed by a save.
        Files.WriteFile(Files.fileNameChampionship, Files.ReadFile(Files.fileNameChampionship).Replace("\"currentCourse\":1", "\"currentCourse\":0"));
        for (int resume = 0; resume < 2; resume++)
        {
            Host.Start(Save);
            ToMenu();
            // YES resumes the saved championship: the first pass starts race 0 (Lagoon), the
            // second race 1 (Canyon).
            Do("click START RACE", "click CHAMPIONSHIP", "click YES", "wait 3.5");
            AssertNoErrors();
            Assert.Equal(resume == 0 ? "Lagoon" : "Canyon", Engine.LoadedScene);
            // Two racers and LAP 1/2 show that the bot count and lap count came from the save and
            // not from menu defaults.
            Assert.Equal(2, Racers().Count);
            AssertShown("GUIText GuiNbTours: LAP 1/2");
            // The second resumed race only needs to load; it is not raced.
            if (resume == 1) break;
            FinishAll(2);
            Do("click NEXT");
            // After the resumed race is saved, the settings chosen at the championship's start are
            // still there.
            Assert.Equal(1, Saved(1).getNumber("level"));
            Assert.Equal(2, Saved(2).getNumber("nbtours"));
            Assert.Equal(1, Saved(3).getNumber("nbIA"));
            Assert.Equal(2, Saved(5).getArray("Classement").length());
        }
    }
}

// The rules that the game rests on, one group a test.
public class RuleTests : GameTest
{
    private static GameObject Boat(int n)
    {
        return Racers()[n].getGameObjectBoat();
    }

    private static void Race(params string[] settings)
    {
        // Unlike the LinkTests races, no control is chosen, so the default control is used.
        ToMenu();
        StartRace(settings);
    }

    // Takes a boat round one lap, the given frames at each waypoint.
    private static void Lap(Calculator calculator, int frames)
    {
        foreach (Transform waypoint in calculator.waypoints)
        {
            // Moving the Calculator's transform moves the whole boat; a lap therefore lasts the
            // waypoint count times frames steps.
            calculator.transform.position = waypoint.position + Vector3.up;
            for (int n = 0; n < frames; n++) Engine.Step();
        }
    }

    [Fact]
    public void CalculatorLapTimesAndFormats()
    {
        Race("choose 1 BOT");
        Calculator calculator = Boat(0).GetComponent<Calculator>();
        // One second in, the race has not started and formatTemps shows dashes whatever it is
        // given.
        Do("wait 1");
        Assert.Equal("--.--.--", calculator.formatTemps(125.37f));
        Do("wait 2.5");
        Assert.Equal("--.--.--", calculator.formatTemps(0f));
        // Format is minutes.seconds.hundredths: 125.37 s gives 02.05.37, and 3725.37 s (62 min)
        // also gives 02.05.37 because only minutes modulo 60 are kept; 0 shows dashes.
        Assert.Equal("02.05.37", calculator.formatTemps(125.37f));
        Assert.Equal("00.09.50", calculator.formatTemps(9.5f));
        Assert.Equal("12.00.00", calculator.formatTemps(720f));
        Assert.Equal("02.05.37", calculator.formatTemps(3725.37f));
        Lap(calculator, 10);
        // nbTours is the lap being driven, so it is 2 after one full lap, with the waypoint
        // counter back to 0.
        Assert.Equal(2, calculator.nbTours);
        Assert.Equal(0, calculator.currentWaypoint);
        Assert.Equal(calculator.timeStartTour - calculator.timeStartCourse, calculator.temps[0], 3);
        // With only one lap timed, there is no previous lap to compare, so the difference string
        // is empty.
        Assert.Equal("", calculator.getTourDifferenceToString());
        Lap(calculator, 5);
        Assert.Equal(3, calculator.nbTours);
        // The expected value counts 50 frames of 0.02 s, 1.0 s, from the two Lap calls, checked to
        // 2 decimals; lap 3 has not been timed, so temps[2] stays 0.
        Assert.Equal(0.02f * (10 + 8 * 5), calculator.temps[1], 2);
        Assert.Equal(0f, calculator.temps[2]);
        Assert.StartsWith(" <color=#00FF00>-", calculator.getTourDifferenceToString());
        // One more frame lets the GUI refresh; LAP 3/3 shows the default of three laps.
        Do("wait 0.02");
        AssertShown("GUIText GuiNbTours: LAP 3/3");
        AssertShown("GUIText GuiChronoTour: LAST " + calculator.formatTemps(calculator.temps[1]));
        calculator.temps[1] = calculator.temps[0];
        // A lap equal to the previous one counts as slower: red with a plus sign, while a faster
        // lap is green with a minus.
        Assert.Equal(" <color=#FF0000>+00.00</color>", calculator.getTourDifferenceToString());
        calculator.temps[1] = calculator.temps[0] + 1.5f;
        Assert.Equal(" <color=#FF0000>+01.50</color>", calculator.getTourDifferenceToString());
    }

    [Fact]
    public void PositionCount()
    {
        // getPositionPlayer(0) returns how many racers are ahead of the human, so 1 means second
        // and 0 means first.
        Race("choose 1 BOT");
        Do("wait 1");
        DataPartie partie = Find<DataPartie>("Main");
        Calculator human = Boat(0).GetComponent<Calculator>(), ai = Boat(1).GetComponent<Calculator>();
        Vector3 waypoint = human.waypoints[2].position;
        human.currentWaypoint = 2;
        // The human aims at waypoint 2 and is 20 units from it.
        human.transform.position = waypoint + new Vector3(0f, 0f, 20f);
        partie.nbToursPlayer = 1;
        // A higher lap count ranks ahead regardless of waypoints.
        ai.nbTours = 2;
        Assert.Equal(1, partie.getPositionPlayer(0));
        ai.nbTours = 1;
        // On the same lap, a later waypoint ranks ahead.
        ai.currentWaypoint = 3;
        Assert.Equal(1, partie.getPositionPlayer(0));
        ai.currentWaypoint = 2;
        // On the same lap and waypoint the racer nearer the waypoint leads: 10 units beats the
        // human's 20.
        ai.transform.position = waypoint + new Vector3(0f, 0f, 10f);
        Assert.Equal(1, partie.getPositionPlayer(0));
        ai.transform.position = waypoint + new Vector3(0f, 0f, 30f);
        Assert.Equal(0, partie.getPositionPlayer(0));
        // At -20 the distance equals the human's 20; a tie does not put the bot ahead.
        ai.transform.position = waypoint + new Vector3(0f, 0f, -20f);
        Assert.Equal(0, partie.getPositionPlayer(0));
        ai.currentWaypoint = 1;
        Assert.Equal(0, partie.getPositionPlayer(0));
        // Both lap counters are set, so the human leads by a full lap even though the bot aims at
        // a later waypoint.
        human.nbTours = partie.nbToursPlayer = 2;
        ai.currentWaypoint = 5;
        Assert.Equal(0, partie.getPositionPlayer(0));
    }

    [Fact]
    public void PointsByRankAndBoatUnlock()
    {
        Race("choose 2 LAPS");
        Do("wait 3.5");
        // Finishing in order 1, 0, 2, 3 gives racers 0 to 3 positions 2, 1, 3, 4.
        foreach (int n in new[] { 1, 0, 2, 3 }) DriveLaps(Boat(n), 2);
        Do("wait 0.1");
        Assert.Equal(new[] { 2, 1, 3, 4 }, Racers().Select(p => p.position).ToArray());
        // Positions 1 to 4 are worth 10, 6, 4 and 2 points; only the human's 6 goes to the points
        // file.
        Assert.Equal(new[] { 6, 10, 4, 2 }, Racers().Select(p => p.nbPointsTotal).ToArray());
        Assert.Equal("6", Files.ReadFile(Files.fileNamePoints));
        AssertShown("Label: 6 points");
        // Position 5 is past the table: it adds no points and leaves the file as it was.
        Racers()[0].addPointFromPosition(5);
        Racers()[1].addPointFromPosition(5);
        Assert.Equal(6, Racers()[0].nbPointsTotal);
        Assert.Equal(10, Racers()[1].nbPointsTotal);
        Assert.Equal("6", Files.ReadFile(Files.fileNamePoints));
        foreach (int points in new[] { 99, 100 })
        {
            Files.WriteFile(Files.fileNamePoints, points.ToString());
            Host.Start(Save);
            ToMenu();
            Do("click START RACE", "click SINGLE RACE", "click NEXT", "click >");
            // The boat after the first, Dolphin, unlocks at exactly 100 points: 99 shows the grey
            // locked label and hides NEXT.
            Assert.Equal(points >= 100, Shown().Contains("Button: NEXT"));
            AssertShown(points >= 100 ? "Label: <color=#FFF>Dolphin</color>" : "Label: <color=#E0E0E0>Dolphin (100 points to unlock)</color>");
        }
    }

    [Fact]
    public void PreviousView()
    {
        ToMenu();
        GUIMain main = Find<GUIMain>("DataManager");
        // Escape on the main menu changes nothing.
        Do("key escape");
        Assert.Equal("GUIMenuMain", main.activeViewName);
        Assert.Equal(1, main.NavigationPath.length);
        Do("click START RACE", "click SINGLE RACE", "click NEXT");
        // The boat-choice view creates a boat model; going back destroys it and leaves a
        // three-view path.
        Assert.NotNull(GameObject.Find("BoatShark_model(Clone)"));
        Do("key escape");
        Assert.Null(GameObject.Find("BoatShark_model(Clone)"));
        Assert.Equal("GUIMenuChoixCircuit", main.activeViewName);
        Assert.Equal(3, main.NavigationPath.length);
        // Three escapes get back to the main menu, and further ones stay there.
        Do("key escape", "key escape", "key escape");
        Assert.Equal("GUIMenuMain", main.activeViewName);
        Assert.Equal(1, main.NavigationPath.length);
        // previousView is a no-op for these views: both the active view and the path stay
        // unchanged.
        foreach (string view in new[] { "GUIMenuGame", "GUIMenuClassement", "GUIMenuChargement", "GUIMenuGameFreeMode", "GUIMenuAvis", "GUIMenuMain" })
        {
            main.NavigationPath = new UnityScript.Lang.Array("GUIMenuMain", "GUIMenuStartRace", view);
            main.activeViewName = view;
            main.previousView();
            Assert.Equal(view, main.activeViewName);
            Assert.Equal(3, main.NavigationPath.length);
        }
    }

    [Fact]
    public void JsonParseAndStringify()
    {
        json parsed = json.fromString("{\"a\": {\"b\": [1, -2.5, 3e2, 1.5E-1]}, \"s\": \"q\\\"b\\\\n\\nu\\u00e9\", \"t\": true, \"f\": false, \"n\": null, \"e\": [], \"o\": {}}");
        json numbers = parsed.getObject("a").getArray("b");
        Assert.Equal(new[] { 1, -2.5, 300, 0.15 }, Enumerable.Range(0, 4).Select(n => numbers.getNumber(n)).ToArray());
        Assert.Equal("q\"b\\n\nué", parsed.getString("s"));
        Assert.True(parsed.getBoolean("t"));
        Assert.False(parsed.getBoolean("f"));
        Assert.Equal("null", parsed.getType(parsed.indexOf("n"), jsonType._null).stringify());
        Assert.Equal(0, parsed.getArray("e").length());
        Assert.Equal(0, parsed.getObject("o").length());
        string text = parsed.stringify();
        // Stringify is stable: parsing its output and stringifying again gives the same text.
        Assert.Equal(text, json.fromString(text).stringify());
        Assert.Equal("q\"b\\n\nué", json.fromString(text).getString("s"));
        // Whitespace between tokens is accepted, and stringify writes compact json with no spaces.
        Assert.Equal("[1,\"a\\\"b\",true,null,{\"k\":-0.5}]", json.fromString(" [ 1 , \"a\\\"b\" , true , null , { \"k\" : -0.5 } ] ").stringify());
        // The log is cleared so the count below covers only these lookups.
        Engine.Log.Clear();
        Assert.Equal(jsonType._undefined, parsed.getType(parsed.indexOf("missing"), jsonType._string).type);
        Assert.Equal("undefined", parsed.getString("missing"));
        Assert.Equal(0, parsed.getNumber("missing"));
        // A missing key gives index -1; each of the three lookups logs one out-of-bounds error,
        // with getString returning "undefined" and getNumber 0.
        Assert.Equal(3, Engine.Log.Count(l => l.StartsWith("Error: Out of bounds, index: -1")));
        // Reading a boolean as a string also yields "undefined", logging an expected-type error.
        Assert.Equal("undefined", parsed.getString("t"));
        Assert.Contains(Engine.Log, l => l.StartsWith("Error: Expected type"));
        // Each malformed text must throw rather than return a partial value.
        foreach (string bad in new[] { "", "{", "[1,]", "[1 2]", "{\"a\" 1}", "{a:1}", "tru", "\"abc", "1 2", "-", "1.", "\"\\x\"" })
            Assert.ThrowsAny<Exception>(() => json.fromString(bad));
    }

    [Fact]
    public void FilesBase64AndPlainLines()
    {
        string file = Path.Combine(Save, "Text.dev"), lines = Path.Combine(Save, "Lines.dev");
        Files.WriteFile(file, "Café \"x\" ü");
        // WriteFile stores the Base64 of the UTF-8 bytes, and ReadFile reverses it; "0" becomes
        // MA==.
        Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("Café \"x\" ü")), File.ReadAllText(file));
        Assert.Equal("Café \"x\" ü", Files.ReadFile(file));
        Files.WriteFile(file, "0");
        Assert.Equal("MA==", File.ReadAllText(file));
        // WriteFileAddNewLine appends plain text with a "\n" after each line, without encoding.
        Files.WriteFileAddNewLine(lines, "Shark - 01.02.03");
        Files.WriteFileAddNewLine(lines, "Dolphin - 00.59.00");
        Assert.Equal("Shark - 01.02.03\nDolphin - 00.59.00\n", File.ReadAllText(lines));
    }

    [Fact]
    public void HistoryOrder()
    {
        GUIMenuHistory history = new GUIMenuHistory();
        // Only the time after " - " is compared, minutes first: -1 earlier, 1 later, 0 equal even
        // for different boats.
        Assert.Equal(-1, history.compareTwoTime("Shark - 00.59.99", "Shark - 01.00.00"));
        Assert.Equal(1, history.compareTwoTime("Shark - 01.03.00", "Dolphin - 01.02.99"));
        Assert.Equal(-1, history.compareTwoTime("Shark - 01.02.05", "Shark - 01.02.50"));
        Assert.Equal(0, history.compareTwoTime("Shark - 01.02.05", "Marlin - 01.02.05"));
    }

    [Fact]
    public void AttackRules()
    {
        ToMenu();
        SetControl("KEYBOARD");
        StartRace("choose 1 BOT", "choose 2 LAPS");
        Do("wait 3.5");
        GameObject human = Boat(0), ai = Boat(1), turbo = GameObject.Find("Turbo"), pickup = GameObject.Find("MinePickup");
        ManagerAttack attack = human.GetComponent<ManagerAttack>();
        Drive drive = human.GetComponent<Drive>();
        // Touching the Turbo pickup takes it and hides it for one frame.
        human.transform.position = turbo.transform.position;
        Engine.Step();
        Assert.Equal("attack_turbo", attack.attack);
        Assert.False(turbo.active);
        human.transform.position = pickup.transform.position;
        Engine.Step();
        // A boat holds one attack at a time: the mine pickup is not taken and stays active.
        Assert.Equal("attack_turbo", attack.attack);
        Assert.True(pickup.active);
        // Space fires the turbo, clearing the slot and doubling engineForce from 10000 to 20000.
        Do("key space");
        Assert.Equal("", attack.attack);
        Assert.True(attack.isDeclenched);
        Assert.Equal(20000f, drive.engineForce);
        attack.attack = "attack_turbo";
        // Space while a turbo is still running does not fire the held one.
        Do("wait 1", "key space");
        Assert.Equal("attack_turbo", attack.attack);
        Do("wait 3");
        // Four seconds after firing, the engine is back at 10000.
        Assert.Equal(10000f, drive.engineForce);
        Assert.False(attack.isDeclenched);
        GameObject mine = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Mine"), human.transform.position, Quaternion.identity);
        // The mine is marked as laid by the bot, so it hits the human.
        mine.GetComponent<NamePoseur>().namePlayer = ai.name;
        Engine.Step();
        Assert.True(attack.isMined);
        Assert.Equal(0f, drive.engineForce);
        // A mined boat cannot fire: the attack stays held, the engine stays at 0, and the mine is
        // gone.
        Do("key space");
        Assert.Equal("attack_turbo", attack.attack);
        Assert.Equal(0f, drive.engineForce);
        Assert.DoesNotContain(mine, Engine.Objects());
        Do("wait 3");
        Assert.False(attack.isMined);
        mine = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Mine"), ai.transform.position, Quaternion.identity);
        // The bot's own mine still mines it, and no explosion message reaches the human's screen.
        mine.GetComponent<NamePoseur>().namePlayer = ai.name;
        Engine.Step();
        Assert.True(ai.GetComponent<ManagerAttack>().isMined);
        Assert.DoesNotContain(Shown(), l => l.Contains("YOU EXPLODED"));
    }

    [Fact]
    public void ControlManageEnablesOne()
    {
        ToMenu();
        SetControl("KEYBOARD");
        StartRace("choose 2 LAPS");
        Do("wait 1");
        // The order here matches the order of components read by the enabled lambda.
        string[] types = { "KEYBOARD", "JOYSTICK", "OTHER", "TOUCH" };
        for (int n = 0; n < 4; n++)
        {
            GameObject boat = Boat(n);
            Func<bool[]> enabled = () => new[] { boat.GetComponent<ControlClavier>().enabled, boat.GetComponent<ControlJoystick>().enabled, boat.GetComponent<ControlIA>().enabled, boat.GetComponent<ControlTouch>().enabled };
            // Before switching, the human boat uses ControlClavier and each bot ControlIA.
            Assert.Equal(new[] { n == 0, false, n > 0, false }, enabled());
            // setControl picks the type and activateControl applies it; exactly that component is
            // then enabled, with its control flag set.
            boat.GetComponent<ControlManage>().setControl(types[n]);
            boat.GetComponent<ControlManage>().activateControl();
            bool[] expected = Enumerable.Range(0, 4).Select(k => k == n).ToArray();
            Assert.Equal(expected, enabled());
            Assert.Equal(expected, new[] { boat.GetComponent<ControlClavier>().control, boat.GetComponent<ControlJoystick>().control, boat.GetComponent<ControlIA>().control, boat.GetComponent<ControlTouch>().control });
        }
    }
}
