/*
 * Feature tests that drive the whole game through the GameTest base. Each step of simulated time
 * or input is a text command passed to Do, and the checks read the loaded scene, the lines
 * returned by Shown, the engine log, components of named objects and the save files. Most tests
 * begin with ToMenu, and race tests then call StartRace with menu choices. Host.Start(Save)
 * restarts the game on the same save folder, so anything one phase writes to disk is what the next
 * phase loads. RaceTest adds a fresh lookup of the human boat and a helper that finishes every
 * racer; the order of commands inside each test is part of what is checked.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class RaceTest : GameTest
{
    /// <summary>
    /// Each read does a new Find by name, so after a scene reload it returns the boat of the new
    /// scene rather than one held from before.
    /// </summary>
    protected static GameObject Human => GameObject.Find("PLAYER");

    // Every racer through all laps, then the frame that ends the race.
    protected static void FinishRace()
    {
        // Drives every racer for the course's lap count, so a 2-lap race drives each boat 2 laps.
        // The human finishing alone does not end the race; RaceTests only reaches Menu after the
        // bot also finishes.
        foreach (Player p in Racers()) DriveLaps(p.getGameObjectBoat(), GUIMain.courses.nbTours);
        // Without this short wait, the ranking checks that follow would run before the scene
        // switch happens.
        Do("wait 0.1");
    }
}

public class IntroTests : GameTest
{
    // Splash -> Logo after 5 s -> Menu after 4 more; one DataManager that survives a race and back.
    [Fact]
    public void ScenesRunInTurnAndDataManagerSurvives()
    {
        // The timings bracket each switch. 4.9 s is just before the 5 s splash limit, and 0.2 s
        // more crosses it. Logo then starts at about 5 s, so 3.8 s more (8.9 s total) is still
        // inside its 4 s. Another 0.2 s (9.1 s) reaches Menu.
        Do("wait 4.9");
        Assert.Equal("Splash", Engine.LoadedScene);
        Do("wait 0.2");
        Assert.Equal("Logo", Engine.LoadedScene);
        Do("wait 3.8");
        Assert.Equal("Logo", Engine.LoadedScene);
        Do("wait 0.2");
        Assert.Equal("Menu", Engine.LoadedScene);
        // Single fails when there are zero or two objects named DataManager, which is how a
        // duplicate made by loading Menu again would show up.
        GameObject manager = Engine.Objects().Single(go => go.name == "DataManager");
        Assert.NotNull(manager.GetComponent<GUIMain>());
        Assert.NotNull(manager.GetComponent<GUIDecompte>());
        StartRace("choose 1 BOT");
        Assert.Equal("Lagoon", Engine.LoadedScene);
        // 3.5 s is past the 3 s countdown, so the pause button exists; PauseTests shows it is
        // absent before then. The last wait gives the scene change a frame.
        Do("wait 3.5", "click BtnPause", "click RETIRE", "wait 0.1");
        Assert.Equal("Menu", Engine.LoadedScene);
        // Same checks reference identity: the DataManager found after coming back to Menu must be
        // the very object found before the race.
        Assert.Same(manager, Engine.Objects().Single(go => go.name == "DataManager"));
        AssertNoErrors();
        // After a restart, one second in is still well inside the 5 s splash, yet Menu is loaded
        // after the touch, so a touch skips the intro scenes.
        Host.Start(Save);
        Do("wait 1", "touch 600 400");
        Assert.Equal("Menu", Engine.LoadedScene);
    }
}

public class MainMenuTests : GameTest
{
    // Points counter, social buttons on touch end, START RACE, EXIT.
    [Fact]
    public void MainMenuButtonsWork()
    {
        ToMenu();
        AssertShown("Label: 0 points");
        AssertShown("Texture: UI Btn Facebook");
        // The URL opens on lift, not on touch: while the finger is down the log has no Open URL
        // entry.
        Do("touch 1100 670");
        Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Open URL"));
        Do("lift");
        Assert.Contains("Open URL: https://social.example/pages/game-page", Engine.Log);
        Do("touch 1190 670", "lift");
        Assert.Contains("Open URL: https://microblog.example/studio", Engine.Log);
        // The third touch point opens nothing; the count stays at the two URLs from the two
        // touches above.
        Do("touch 1000 670", "lift");
        Assert.Equal(2, Engine.Log.Count(l => l.StartsWith("Open URL")));
        Do("click START RACE");
        // START RACE leads to a sub-view whose label repeats START RACE; BACK from there returns
        // to the main menu, where EXIT is.
        AssertShown("Label: START RACE");
        Do("click BACK", "click EXIT");
        Assert.Contains("Quit", Engine.Log);
    }
}

public class ReviewTests : GameTest
{
    // Over 500 points (not 500): the review prompt first; YES opens the store, NO shows the main menu.
    [Fact]
    public void ReviewPromptOverFiveHundredPoints()
    {
        // Exactly 500 is the boundary that must not prompt, so the menu goes straight to START
        // RACE.
        Files.WriteFile(Files.fileNamePoints, "500");
        Host.Start(Save);
        ToMenu();
        AssertShown("Button: START RACE");
        // 501 crosses the limit. The label must match exactly, including the newline and the space
        // before the question mark.
        Files.WriteFile(Files.fileNamePoints, "501");
        Host.Start(Save);
        ToMenu();
        AssertShown("Label: Would you like to submit a\nreview on Google Play ?");
        AssertShown("Label: 501 points");
        // YES must log the store URL, and NO is then tried in the same run and must lead to the
        // main menu.
        Do("click YES");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.brinelin.boatracing", Engine.Log);
        Do("click NO");
        AssertShown("Button: START RACE");
    }
}

public class OptionsTests : GameTest
{
    // Volume, control and quality apply live, BACK saves, a restart loads them.
    [Fact]
    public void OptionsAreSavedAndLoaded()
    {
        ToMenu();
        // slide 40 on the 0 to 100 slider gives a listener volume of 0.4, so the slider value is
        // divided by 100; the comparison uses 3 decimal places.
        Do("click OPTIONS", "slide 40", "choose KEYBOARD", "choose LOW QUALITY");
        Assert.Equal(0.4f, AudioListener.volume, 3);
        Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
        // Changes apply at once, but the file only appears after BACK.
        Assert.False(Files.existFile(Files.fileNameOptions));
        Do("click BACK");
        AssertShown("Button: START RACE");
        Assert.True(Files.existFile(Files.fileNameOptions));
        // Right after a restart the volume is 1 again and only becomes 0.4 once the menu is
        // reached, so the options load on reaching the menu, not at start-up.
        Host.Start(Save);
        Assert.Equal(1f, AudioListener.volume);
        ToMenu();
        Assert.Equal("KEYBOARD", GUIMain.MenuOptions.playerControl);
        Assert.Equal(0.4f, AudioListener.volume, 3);
        Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
        Do("click OPTIONS");
        AssertShown("Grid: TOUCH JOYSTICK [KEYBOARD]");
        AssertShown("Slider: 40 (0 to 100)");
    }
}

public class SingleRaceMenuTests : GameTest
{
    // Track picker, boat picker with preview and lock, settings, GO ! -> ad and race scene.
    [Fact]
    public void SingleRaceMenusLaunchTheRace()
    {
        ToMenu();
        Do("click START RACE", "click SINGLE RACE");
        AssertShown("Label: <color=#FFF>Lagoon</color>");
        // The second > comes back round to Lagoon, the scene loaded at GO !, so the track picker
        // wraps after Canyon.
        Do("click >");
        AssertShown("Label: <color=#FFF>Canyon</color>");
        Do("click >", "click NEXT");
        // The boat preview is a spawned model clone. Moving to another boat destroys it and spawns
        // the next one.
        Assert.NotNull(GameObject.Find("BoatShark_model(Clone)"));
        Do("click >");
        Assert.Null(GameObject.Find("BoatShark_model(Clone)"));
        Assert.NotNull(GameObject.Find("BoatDolphin_model(Clone)"));
        // A locked boat shows its points cost in a greyer colour and hides NEXT, so the flow
        // cannot go on with it.
        AssertShown("Label: <color=#E0E0E0>Dolphin (100 points to unlock)</color>");
        Assert.DoesNotContain("Button: NEXT", Shown());
        // Going back to Shark allows NEXT again, and leaving the boat view removes the preview.
        Do("click <", "click NEXT");
        Assert.Null(GameObject.Find("BoatShark_model(Clone)"));
        // The defaults are MEDIUM, 3 LAPS and 3 BOTS, shown by the bracketed entries.
        AssertShown("Grid: EASY [MEDIUM] HARD");
        AssertShown("Grid: 2 LAPS [3 LAPS] 4 LAPS");
        AssertShown("Grid: 1 BOT 2 BOTS [3 BOTS]");
        Do("choose HARD", "choose 2 LAPS", "choose 1 BOT", "click GO !");
        Assert.Contains(Engine.Log, l => l.StartsWith("Ad shown"));
        Assert.Equal("Lagoon", Engine.LoadedScene);
        // HARD maps to level 3 and 2 LAPS to nbTours 2; with 1 BOT the racers are the human and
        // JACK.
        Assert.Equal(2, GUIMain.courses.nbTours);
        Assert.Equal(3, GUIMain.courses.level);
        Assert.Equal(new[] { "PLAYER", "JACK" }, Racers().Select(p => p.name));
        Assert.NotNull(GameObject.Find("JACK"));
        AssertNoErrors();
    }
}

public class RaceTests : RaceTest
{
    // Countdown, start, HUD, checkpoints, arrow, the human's finish, everyone's finish -> ranking.
    [Fact]
    public void RaceRunsFromCountdownToRanking()
    {
        ToMenu();
        StartRace("choose 2 LAPS", "choose 1 BOT");
        // The countdown starts at 3, and the race starts between 2.9 s and 3.1 s later.
        AssertShown("Label: 3");
        GameObject human = Human, bot = GameObject.Find("JACK");
        Calculator calc = human.GetComponent<Calculator>();
        Do("wait 2.9");
        Assert.False(calc.startCourse);
        Do("wait 0.2");
        Assert.True(calc.startCourse);
        // The chrono reads TIME 00.x just after the start. Half a second later that exact line
        // must be gone, which proves the time updates.
        string time = Shown().Single(l => l.StartsWith("GUIText GuiChrono: TIME 00."));
        Do("wait 0.5");
        Assert.DoesNotContain(time, Shown());
        AssertShown("GUIText GuiNbTours: LAP 1/2");
        // Putting the bot on the first waypoint first makes it lead, so with both on lap 1 the
        // human is 2/2.
        bot.transform.position = calc.waypoints[0].position + Vector3.up;
        Engine.Step();
        AssertShown("GUIText GuiPosition: 2/2");
        // The bot reaching waypoint 0 left it green with rays on, so waypoint colours and rays
        // follow only the human's next target.
        Assert.Equal(Color.green, calc.waypoints[0].GetComponent<DrawWaypointGizmos>().color);
        Assert.True(calc.waypoints[0].GetComponent<ReferenceObject>().objet.GetComponent<ManagerRayons>().rayons.active);
        human.transform.position = calc.waypoints[0].position + Vector3.up;
        Engine.Step();
        // Once the human passes waypoint 0, it turns red and its rays go off, while waypoint 1
        // becomes the green, active one.
        Assert.Equal(Color.red, calc.waypoints[0].GetComponent<DrawWaypointGizmos>().color);
        Assert.Equal(Color.green, calc.waypoints[1].GetComponent<DrawWaypointGizmos>().color);
        Assert.False(calc.waypoints[0].GetComponent<ReferenceObject>().objet.GetComponent<ManagerRayons>().rayons.active);
        Assert.True(calc.waypoints[1].GetComponent<ReferenceObject>().objet.GetComponent<ManagerRayons>().rayons.active);
        // The arrow sits 0.8 units above the human boat.
        Assert.Equal(human.transform.position + new Vector3(0f, 0.8f, 0f), GameObject.Find("Arrow").transform.position);
        DriveLaps(human, 1);
        AssertShown("GUIText GuiNbTours: LAP 2/2");
        AssertShown("GUIText GuiPosition: 1/2");
        // Finishing lap 1 adds a LAST lap-time line.
        Assert.Contains(Shown(), l => l.StartsWith("GUIText GuiChronoTour: LAST 00."));
        DriveLaps(human, 1);
        // After the human's last lap, the AI takes over its boat and touch control turns off. The
        // lap HUD and arrow go away, and first place writes 10 points to the points file while the
        // bot is still racing.
        AssertShown("GUIText GUIMessage: POSITION 1");
        Assert.Equal(new[] { true, false }, new[] { human.GetComponent<ControlIA>().enabled, human.GetComponent<ControlTouch>().enabled });
        Assert.DoesNotContain(Shown(), l => l.StartsWith("GUIText GuiNbTours"));
        Assert.Null(GameObject.Find("Arrow"));
        Assert.Equal("10", Files.ReadFile(Files.fileNamePoints));
        // The race ends only once the bot finishes too; second place earns 6 points.
        DriveLaps(bot, 2);
        Do("wait 0.1");
        Assert.Equal("Menu", Engine.LoadedScene);
        AssertShown("Label: RANKING");
        AssertShown("Label: 10 points");
        Assert.Contains(Shown(), l => l.StartsWith("Label: 2. JACK - 00.") && l.EndsWith(" - 6 points"));
        // The history file for this Lagoon, 2-lap race gets a line starting with the boat name and
        // time.
        Assert.StartsWith("Shark - 00.", System.IO.File.ReadAllText(Save + "/History_1_2.dev"));
        AssertNoErrors();
    }
}

public class RankingTests : RaceTest
{
    // HISTORY lists the four best times of this track and lap count; BACK; NEXT -> main menu.
    [Fact]
    public void RankingHistoryAndNext()
    {
        // Four older times for this track at 2 laps, plus one at 3 laps. The 3-lap entry, though
        // fastest, must not appear.
        foreach (string line in new[] { "Dolphin - 00.50.00", "Shark - 01.10.00", "Marlin - 00.40.00", "Shark - 00.59.00" })
            Files.WriteFileAddNewLine(Save + "/History_1_2.dev", line);
        Files.WriteFileAddNewLine(Save + "/History_1_3.dev", "Shark - 00.01.00");
        ToMenu();
        StartRace("choose 2 LAPS", "choose 1 BOT");
        Do("wait 3.1");
        FinishRace();
        AssertShown("Label: 1. PLAYER - " + Racers()[0].temps + " - 10 points");
        Do("click HISTORY");
        // The list is ordered by time, and the fresh run is expected first. Five 2-lap times
        // compete, so the slowest, 01.10.00, drops out and four remain. Label lines ending in
        // points (the scores and the counter) are left out so only the history list is compared.
        Assert.Equal(new[] { "Label: HISTORY", "Label: 1. Shark - " + Racers()[0].temps, "Label: 2. Marlin - 00.40.00", "Label: 3. Dolphin - 00.50.00", "Label: 4. Shark - 00.59.00" },
            Shown().Where(l => l.StartsWith("Label: ") && !l.EndsWith("points")));
        Do("click BACK");
        AssertShown("Label: RANKING");
        Do("click NEXT");
        AssertShown("Button: START RACE");
        Assert.Equal("Menu", Engine.LoadedScene);
        AssertNoErrors();
    }
}

public class ChampionshipTests : RaceTest
{
    // New championship (old save dropped at GO !), progress saved after race 1, resume prompt YES / NO / BACK, save deleted at the end.
    [Fact]
    public void ChampionshipSavesResumesAndEnds()
    {
        ToMenu();
        Do("click START RACE", "click CHAMPIONSHIP");
        AssertShown("Label: BOAT");
        // The championship goes from BOAT straight to the settings, with no track view. Race 1 is
        // Lagoon, and NEXT after it loads Canyon.
        Do("click NEXT", "choose 2 LAPS", "choose 1 BOT", "click GO !", "wait 3.1");
        Assert.Equal("Lagoon", Engine.LoadedScene);
        FinishRace();
        Do("click NEXT");
        Assert.Equal("Canyon", Engine.LoadedScene);
        // Kept so it can be written back later, to restart with a championship in progress.
        string save = Files.ReadFile(Files.fileNameChampionship);
        json progress = ManagerSerializer.getChampionship().getArray("championship");
        // The saved array is positional: entry 4 holds currentCourse (1 after the first race) and
        // entry 2 nbtours (2).
        Assert.Equal(1, progress.getObject(4).getNumber("currentCourse"));
        Assert.Equal(2, progress.getObject(2).getNumber("nbtours"));
        Do("wait 3.1", "click BtnPause", "click RETIRE", "click START RACE", "click CHAMPIONSHIP");
        // A save in progress makes CHAMPIONSHIP ask first. BACK returns to the START RACE view,
        // and NO starts a new championship at the boat view.
        AssertShown("Label: Do you take your championship ?");
        Do("click BACK");
        AssertShown("Label: START RACE");
        Do("click CHAMPIONSHIP", "click NO");
        AssertShown("Label: BOAT");
        Do("click NEXT", "click GO !");
        // The old save is gone once GO ! is clicked. The settings chosen earlier still apply, so
        // the race has one bot.
        Assert.True(ManagerSerializer.isEmptyChampionship());
        Assert.Equal(new[] { "PLAYER", "JACK" }, Racers().Select(p => p.name));
        Files.WriteFile(Files.fileNameChampionship, save);
        Host.Start(Save);
        ToMenu();
        // From the boat view reached by NO, BACK returns to the resume prompt, where YES resumes
        // at Canyon.
        Do("click START RACE", "click CHAMPIONSHIP", "click NO", "click BACK", "click YES");
        Assert.Equal("Canyon", Engine.LoadedScene);
        // Resuming restores the race 1 totals: 10 for first place and 6 for second.
        Assert.Equal(new[] { "PLAYER:10", "JACK:6" }, Racers().Select(p => p.name + ":" + p.nbPointsTotal));
        Do("wait 3.1");
        FinishRace();
        // Winning race 2 adds 10 to 10, giving 20.
        AssertShown("Label: 1. PLAYER - " + Racers()[0].temps + " - 20 points");
        // NEXT after the last race returns to the main menu and deletes the championship save.
        Do("click NEXT");
        AssertShown("Button: START RACE");
        Assert.True(ManagerSerializer.isEmptyChampionship());
        AssertNoErrors();
    }
}

public class FreeModeTests : RaceTest
{
    // Track, boat GO !, boat at the start, HUD hidden, INTERFACE slider, pause RESUME / REPLACE / RETIRE, camera.
    [Fact]
    public void FreeModeDrivesAndPauses()
    {
        ToMenu();
        // > picks Canyon, and free mode goes from the boat view straight to GO ! with no settings
        // view.
        Do("click START RACE", "click FREE MODE", "click >", "click NEXT", "click GO !");
        Assert.Equal("Canyon", Engine.LoadedScene);
        GameObject boat = Human;
        // The boat starts at x 0 and z -5.
        Assert.Equal(0f, boat.transform.position.x);
        Assert.Equal(-5f, boat.transform.position.z, 2);
        Assert.DoesNotContain(Shown(), l => l.StartsWith("GUIText Gui"));
        AssertShown("Toggle: [ ] INTERFACE");
        // Ticking INTERFACE shows an engine-force slider at 10000 in 0 to 30000, and sliding
        // writes Drive.engineForce directly.
        Do("choose INTERFACE");
        AssertShown("Slider: 10000 (0 to 30000)");
        Do("slide 25000");
        Assert.Equal(25000f, boat.GetComponent<Drive>().engineForce);
        Do("click BtnCamera");
        // One camera click moves CameraFollow to position 1.
        Assert.Equal(1, GameObject.Find("Camera").GetComponent<CameraFollow>().currentPosition);
        // The boat is moved far away, so the return to about (0, 0, -5) after REPLACE can be seen;
        // it must land within 0.5.
        boat.transform.position = new Vector3(40f, 1f, 60f);
        Do("click BtnPause");
        AssertShown("Button: RESUME");
        // Pause sets timeScale to 0, and RESUME sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Do("click RESUME");
        Assert.Equal(1f, Time.timeScale);
        Do("click BtnPause", "click REPLACE");
        Assert.True((new Vector3(0f, 0f, -5f) - boat.transform.position).magnitude < 0.5f);
        Do("click BtnPause", "click RETIRE", "wait 0.1");
        Assert.Equal("Menu", Engine.LoadedScene);
        AssertShown("Button: START RACE");
        AssertNoErrors();
    }
}

public class PauseTests : RaceTest
{
    // No pause during the countdown; PAUSE stops time, RESUME, camera 12/15/18, RESTART RACE, RETIRE.
    [Fact]
    public void RacePauseMenu()
    {
        ToMenu();
        StartRace("choose 1 BOT");
        Assert.DoesNotContain("Button: [BtnPause]", Shown());
        Do("wait 3.1", "click BtnPause");
        AssertShown("Label: PAUSE");
        // With time stopped, a second of wait leaves Time.time exactly unchanged.
        float time = Time.time;
        Do("wait 1");
        Assert.Equal(time, Time.time);
        Do("click RESUME");
        Assert.Equal(1f, Time.timeScale);
        Transform camera = GameObject.Find("Camera").transform;
        // Camera clicks cycle the horizontal distance from 12 to 15, 18, then back to 12, measured
        // on the ground plane to 2 decimals.
        foreach (float distance in new[] { 15f, 18f, 12f })
        {
            Do("click BtnCamera");
            Vector3 offset = camera.position - Human.transform.position;
            Assert.Equal(distance, new Vector3(offset.x, 0f, offset.z).magnitude, 2);
        }
        Do("click BtnPause", "click RESTART RACE");
        // RESTART RACE loads Lagoon again, so the log has two loads and the countdown starts over
        // from 3.
        Assert.Equal(2, Engine.Log.Count(l => l == "Scene loaded: Lagoon"));
        AssertShown("Label: 3");
        Do("wait 2.9");
        // 2.9 s into the new countdown, the race has not started.
        Assert.False(Human.GetComponent<Calculator>().startCourse);
        Do("wait 0.2", "click BtnPause", "click RETIRE", "wait 0.1");
        Assert.Equal("Menu", Engine.LoadedScene);
        AssertShown("Button: START RACE");
        AssertNoErrors();
    }
}

public class ControlTests : RaceTest
{
    // ControlManage enables only the chosen control; each moves the human after the start only; AI boats too.
    [Fact]
    public void EachControlDrivesAfterTheStart()
    {
        // Each pair is a control setting and an input that drives with it. The game restarts from
        // the same save for each one.
        foreach ((string control, string input) in new[] { ("KEYBOARD", "axis Vertical 1"), ("TOUCH", "touch 1160 110"), ("JOYSTICK", "touch 160 250") })
        {
            Host.Start(Save);
            ToMenu();
            SetControl(control);
            StartRace("choose 1 BOT");
            GameObject human = Human, bot = GameObject.Find("JACK");
            // Only the chosen control is enabled on the human, and its AI is off; the bot uses AI
            // only.
            Assert.Equal(new[] { control == "KEYBOARD", control == "TOUCH", control == "JOYSTICK", false },
                new[] { human.GetComponent<ControlClavier>().enabled, human.GetComponent<ControlTouch>().enabled, human.GetComponent<ControlJoystick>().enabled, human.GetComponent<ControlIA>().enabled });
            Assert.Equal(new[] { false, false, false, true },
                new[] { bot.GetComponent<ControlClavier>().enabled, bot.GetComponent<ControlTouch>().enabled, bot.GetComponent<ControlJoystick>().enabled, bot.GetComponent<ControlIA>().enabled });
            Vector3 humanStart = human.transform.position, botStart = bot.transform.position;
            // Input held through the countdown must not move either boat more than 0.5 along z.
            Do(input, "wait 2.9");
            Assert.InRange(human.transform.position.z - humanStart.z, -0.5f, 0.5f);
            Assert.InRange(bot.transform.position.z - botStart.z, -0.5f, 0.5f);
            // 1.5 s after the start, the human has moved over 1 unit forward in z and the bot over
            // 1 unit in any direction.
            Do("wait 1.5");
            Assert.True(human.transform.position.z > humanStart.z + 1f, control);
            Assert.True((bot.transform.position - botStart).magnitude > 1f);
            AssertNoErrors();
        }
    }
}

public class AttackTests : RaceTest
{
    // Turbo pickup and boost, mine pickup and drop, a PLAYER mine hit on an AI boat.
    [Fact]
    public void TurboAndMine()
    {
        ToMenu();
        SetControl("KEYBOARD");
        StartRace("choose 1 BOT");
        GameObject human = Human, bot = GameObject.Find("JACK");
        ManagerAttack attack = human.GetComponent<ManagerAttack>();
        Drive drive = human.GetComponent<Drive>();
        Do("wait 3.1", "axis Vertical 1");
        // Steps up to 500 frames until a pickup fills attack; an empty string means none is held.
        for (int n = 0; n < 500 && attack.attack == ""; n++) Engine.Step();
        Assert.Equal("attack_turbo", attack.attack);
        // The Turbo pickup disappears when taken and comes back when the boost ends.
        Assert.Null(GameObject.Find("Turbo"));
        Do("key space");
        // Turbo doubles engine force from 10000 to 20000 for 4 s. At 3.9 s it is still boosted,
        // and at 4.0 s it is back to 10000.
        Assert.Equal(20000f, drive.engineForce);
        Assert.Equal(Color.green, human.GetComponent<ManagerTrail>().trailLeft.colors[0]);
        Do("wait 3.9");
        Assert.Equal(20000f, drive.engineForce);
        Do("wait 0.1");
        Assert.Equal(10000f, drive.engineForce);
        Assert.NotNull(GameObject.Find("Turbo"));
        Do("axis Vertical 0");
        // Placing the boat at x -5 and z 30 takes a mine pickup there within one frame.
        human.transform.position = new Vector3(-5f, human.transform.position.y, 30f);
        Engine.Step();
        Assert.Equal("attack_mine", attack.attack);
        Do("key space");
        // The dropped mine records PLAYER as its layer and lands about 11 units behind the boat,
        // within 2.
        GameObject mine = Engine.Objects().Single(go => go.name == "Mine(Clone)" && go.GetComponent<NamePoseur>().namePlayer == "PLAYER");
        Assert.True((mine.transform.position - (human.transform.position - human.transform.forward * 11f)).magnitude < 2f);
        // Moving the bot onto the mine destroys the mine, spawns an explosion and zeroes the bot's
        // engine force. The message names the victim to the player who laid it.
        bot.transform.position = new Vector3(mine.transform.position.x, bot.transform.position.y, mine.transform.position.z);
        Engine.Step();
        Assert.DoesNotContain(mine, Engine.Objects());
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.Equal(0f, bot.GetComponent<Drive>().engineForce);
        AssertShown("Label: YOU EXPLODED JACK");
        // 3.1 s later, the bot's force is back to 10000 and the message is gone.
        Do("wait 3.1");
        Assert.Equal(10000f, bot.GetComponent<Drive>().engineForce);
        Assert.DoesNotContain("Label: YOU EXPLODED JACK", Shown());
        AssertNoErrors();
    }
}

public class BoatPhysicsTests : RaceTest
{
    // Floats, thrust, rudder, drag, engine sound; a wall hit gives an Impact and the stuck boat goes back.
    [Fact]
    public void BoatFloatsDrivesAndHitsWalls()
    {
        ToMenu();
        SetControl("KEYBOARD");
        StartRace("choose 1 BOT");
        GameObject boat = Human;
        Rigidbody body = boat.GetComponent<Rigidbody>();
        AudioSource sound = boat.GetComponent<AudioSource>();
        // At rest before the start: floating near y 0 with little vertical speed, and idle sound
        // at volume and pitch 0.3.
        Do("wait 3");
        Assert.InRange(boat.transform.position.y, -1f, 1f);
        Assert.InRange(body.velocity.y, -0.3f, 0.3f);
        Assert.Equal(0.3f, sound.volume, 2);
        Assert.Equal(0.3f, sound.pitch, 2);
        // Full throttle moves the boat forward past z -2, raises the volume to 1.3 and lifts the
        // pitch above 0.3.
        Do("wait 0.2", "axis Vertical 1", "wait 2");
        Assert.True(boat.transform.position.z > -2f);
        Assert.Equal(1.3f, sound.volume, 2);
        Assert.True(sound.pitch > 0.3f);
        Do("axis Horizontal 1", "wait 1");
        // Full right rudder turns the yaw to between 1 and 90 degrees.
        Assert.InRange(boat.transform.eulerAngles.y, 1f, 90f);
        float speed = body.velocity.magnitude;
        // With the controls released, drag makes the speed drop.
        Do("axis Vertical 0", "axis Horizontal 0", "wait 1");
        Assert.True(body.velocity.magnitude < speed);
        // Sent toward negative x at 20 units/s from x -15, the boat must stay above x -20, so
        // something stops it. The hit spawns an Impact that is gone 1 s later.
        boat.transform.position = new Vector3(-15f, boat.transform.position.y, 0f);
        body.velocity = new Vector3(-20f, 0f, 0f);
        Do("wait 0.3");
        Assert.True(boat.transform.position.x > -20f);
        Assert.NotNull(GameObject.Find("Impact(Clone)"));
        Do("wait 1");
        Assert.Null(GameObject.Find("Impact(Clone)"));
        // After 2 more seconds stuck, the boat is put back near (3, 1, -5).
        Do("wait 2");
        Assert.True((new Vector3(3f, 1f, -5f) - boat.transform.position).magnitude < 1f);
        // Adding Drive to a new object sets its Rigidbody mass to 3000 within 0.1 s.
        GameObject rebuilt = new GameObject("Rebuilt");
        rebuilt.AddComponent<Rigidbody>();
        rebuilt.AddComponent<Drive>();
        Do("wait 0.1");
        Assert.Equal(3000f, rebuilt.GetComponent<Rigidbody>().mass);
        AssertNoErrors();
    }
}

public class CameraTests : RaceTest
{
    // Follows behind the target; two fingers in the band turn it around the target, not with TOUCH control.
    [Fact]
    public void CameraFollowsAndLooksAround()
    {
        foreach (string control in new[] { "KEYBOARD", "TOUCH" })
        {
            Host.Start(Save);
            ToMenu();
            SetControl(control);
            StartRace("choose 1 BOT");
            Do("wait 1");
            GameObject camera = GameObject.Find("Camera");
            Vector3 offset = camera.transform.position - Human.transform.position;
            // The follow camera sits 12 units back on the ground plane, more than 11 behind in z,
            // and above the boat.
            Assert.Equal(12f, new Vector3(offset.x, 0f, offset.z).magnitude, 1);
            Assert.True(offset.z < -11f && offset.y > 1f);
            // Two fingers, the second moving 40 px right. With KEYBOARD control, look-around turns
            // the camera to an x offset of -12·sin 20°, about -4.1. With TOUCH control, follow
            // stays on and the x offset stays 0.
            Do("touch 100 100 600 400", "touch 100 100 640 400");
            Vector3 turned = camera.transform.position - Human.transform.position;
            Assert.Equal(control == "KEYBOARD", camera.GetComponent<CameraLookAround>().enabled);
            Assert.Equal(control != "KEYBOARD", camera.GetComponent<CameraFollow>().enabled);
            Assert.Equal(control == "KEYBOARD" ? -12f * Mathf.Sin(20f * Mathf.Deg2Rad) : 0f, turned.x, 0);
            // After lifting, a second finger at y 750 leaves look-around off.
            Do("lift", "touch 100 100 600 750");
            Assert.False(camera.GetComponent<CameraLookAround>().enabled);
        }
    }
}

public class TrailTests : RaceTest
{
    // Trails show on water, hide off it, and turn green during a turbo (the AI's, taken on the pickup).
    [Fact]
    public void TrailsFollowWaterAndTurbo()
    {
        ToMenu();
        StartRace("choose 1 BOT");
        Do("wait 0.5");
        ManagerTrail trail = Human.GetComponent<ManagerTrail>();
        // On water, both trails are fully opaque and white.
        Assert.Equal(new[] { 1f, 1f }, new[] { trail.trailLeft.alpha, trail.trailRight.alpha });
        Assert.Equal(Color.white, trail.trailLeft.colors[0]);
        // Lifted 20 units up, both trails drop to alpha 0 within one frame.
        Human.transform.position += Vector3.up * 20f;
        Engine.Step();
        Assert.Equal(new[] { 0f, 0f }, new[] { trail.trailLeft.alpha, trail.trailRight.alpha });
        GameObject bot = GameObject.Find("JACK");
        // The bot placed at x 3 and z 30 takes a turbo there. Its trails turn green while the
        // human's stay white.
        bot.transform.position = new Vector3(3f, bot.transform.position.y, 30f);
        Do("wait 0.1");
        ManagerTrail botTrail = bot.GetComponent<ManagerTrail>();
        Assert.Equal(new[] { Color.green, Color.green }, new[] { botTrail.trailLeft.colors[0], botTrail.trailRight.colors[0] });
        Assert.Equal(Color.white, trail.trailLeft.colors[0]);
        // Once the bot is moved back, after 4 s the turbo is over and its trail is white again.
        bot.transform.position = new Vector3(3f, bot.transform.position.y, 0f);
        Do("wait 4");
        Assert.Equal(Color.white, botTrail.trailLeft.colors[0]);
        AssertNoErrors();
    }
}

public class NavigationTests : RaceTest
{
    // Escape and BACK go back one view along NavigationPath; escape in the main menu does nothing.
    [Fact]
    public void EscapeAndBackGoBackOneView()
    {
        ToMenu();
        // Escape on the main menu does nothing, while from OPTIONS it returns to the main menu.
        Do("key escape");
        AssertShown("Button: START RACE");
        Do("click OPTIONS", "key escape");
        AssertShown("Button: START RACE");
        Do("click START RACE", "click SINGLE RACE", "click NEXT");
        AssertShown("Label: BOAT");
        // BACK from the boat view returns to TRACK and destroys the preview model.
        Do("click BACK");
        AssertShown("Label: TRACK");
        Assert.Null(GameObject.Find("BoatShark_model(Clone)"));
        // Escape and then BACK unwind two more views, leaving the main menu as the only
        // NavigationPath entry.
        Do("key escape");
        AssertShown("Label: START RACE");
        Do("click BACK");
        AssertShown("Button: OPTIONS");
        Assert.Equal(1, Find<GUIMain>("DataManager").NavigationPath.length);
    }
}

public class SaveTests : RaceTest
{
    // ManagerSerializer's options and championship saves read back through Files and json.
    [Fact]
    public void SavesReadBack()
    {
        ToMenu();
        GUIMain.MenuOptions.SoundVolume = 30.5f;
        GUIMain.MenuOptions.playerControl = "JOYSTICK";
        GUIMain.MenuOptions.playerControlIndex = 1;
        GUIMain.MenuOptions.qualityIndex = 1;
        // With a comma as the decimal separator, 30.5 only reads back if saving and loading do not
        // depend on the culture.
        CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = comma;
        ManagerSerializer.saveOptions();
        // A fresh options object means the loaded values can only come from the file.
        GUIMain.MenuOptions = new GUIMenuOptions();
        ManagerSerializer.loadOptions();
        Assert.Equal(new object[] { 30.5f, "JOYSTICK", 1, 1 }, new object[] { GUIMain.MenuOptions.SoundVolume, GUIMain.MenuOptions.playerControl, GUIMain.MenuOptions.playerControlIndex, GUIMain.MenuOptions.qualityIndex });
        // The championship is set to boat 2, level 3, 4 laps and 2 bots, with current course 1.
        Courses courses = new Courses { choixBoatPlayer = 2, level = 3, nbTours = 4, nbIA = 2 };
        courses.addAllCourses(new ManagerPartie());
        courses.addPlayers(new Players());
        courses.setCurrentCourse(1);
        GUIMain.courses = courses;
        GUIMain.MenuClassement.setClassement(courses.generateClassementMain());
        ManagerSerializer.saveChampionship();
        json saved = ManagerSerializer.getChampionship().getArray("championship");
        // The saved array is positional: entries 0 to 4 hold indexboat, level, nbtours, nbIA and
        // currentCourse, and entry 5 holds the ranking.
        Assert.Equal(new double[] { 2, 3, 4, 2, 1 }, new[] { saved.getObject(0).getNumber("indexboat"), saved.getObject(1).getNumber("level"),
            saved.getObject(2).getNumber("nbtours"), saved.getObject(3).getNumber("nbIA"), saved.getObject(4).getNumber("currentCourse") });
        // The raw node's number_value must agree with getNumber.
        Assert.Equal(3, saved.getObject(1)._get("level").number_value);
        // Third ranking row: its player array has the boat ID at index 0 and the name at index 1,
        // expected to be LUCY with boat 2.
        json last = saved.getObject(5).getArray("Classement").getObject(2).getArray("player");
        Assert.Equal("LUCY 2", last.getObject(1).getString("name") + " " + last.getObject(0).getNumber("ID_Boat"));
        ManagerSerializer.deleteSaveChampionship();
        Assert.True(ManagerSerializer.isEmptyChampionship());
        AssertNoErrors();
    }
}

public class TimedDestructorTests : RaceTest
{
    // An Explosion copy is removed timeOut (1 s) after it wakes.
    [Fact]
    public void ExplosionIsRemovedAfterTimeOut()
    {
        Object.Instantiate(Resources.Load("Explosion"), Vector3.zero, Quaternion.identity);
        // The waits bracket the 1 s limit: the object is present at 0.98 s and removed by 1.02 s.
        Do("wait 0.98");
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Do("wait 0.04");
        Assert.Null(GameObject.Find("Explosion(Clone)"));
    }
}
