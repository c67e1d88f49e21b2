/*
 * Sets up a race scene and runs it frame by frame. Awake lowers each checkpoint and spawns a
 * marker on it, hides the jump ramps, takes the course data from the GUIMain component on
 * "DataManager", places every boat in a staggered grid behind "Depart" and tells the countdown to
 * start. Update waits for startMain, which nothing in this class sets, then enables each boat's
 * Calculator and ControlManage once. After that it refreshes the HUD and records finishers on
 * every frame. When the course reports it is finished, the score is saved and the standings view
 * is shown.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class DataPartie : MonoBehaviour
{
    // GLOBAL VARIABLES
    public int positionArrived = 0;

    // OTHERS VARIABLES
    public Courses courses;
    public bool startMain = false;
    /// <summary>
    /// Guards the start block in Update so that boats are activated only once.
    /// </summary>
    public bool startCourse = false;
    /// <summary>
    /// Compared with "TOUCH" and "JOYSTICK"; if null or empty, the human boat falls back to "IA".
    /// </summary>
    public string playerControl;
    public GameObject playerHumain;
    public Array playersIA;
    public Array players;
    public int nbToursPlayer;

    // ReferenceObject
    public GUIMain guiMain;
    public GUIMenuChoixParametres guiParametres;
    public GUIDecompte guiDecompte;

    // New instance
    public virtual void Awake()
    {
        // Initialisations
        InitialisationTerrain();

        //Instanciations
        guiDecompte = (GUIDecompte)GameObject.Find("DataManager").GetComponent(typeof(GUIDecompte));

        guiMain = (GUIMain)GameObject.Find("DataManager").GetComponent(typeof(GUIMain));
        guiMain.activeView("GUIMenuGame");

        // Read before InitialisationPlayers, which uses it to set the human control and the
        // camera.
        playerControl = GUIMain.MenuOptions.playerControl;

        courses = guiMain.getCourses();
        // Must be filled before InitialisationPlayers, which indexes it through positionStart.
        players = courses.getPlayers();

        InitialisationPlayers();

        // Fetched after the boats exist; later code reads its Calculator and ControlManage.
        playerHumain = courses.getPlayerHumain();

        playersIA = courses.getPlayersIA();
        guiDecompte.startMain = true;

        // Pause stays off until Update starts the race.
        GUIMain.MenuGame.btnPauseIsActivate = false;
    }


    // Créer le nombre de personnages IA et humains dans le monde
    public virtual void InitialisationPlayers()
    {
        Transform pos = GameObject.Find("Depart").transform;
        Vector3 posCurrent = pos.position;
        posCurrent.y += 1.0f;

        // Grid origin: 1 up, 5 back and 3 to the right of "Depart".
        posCurrent += pos.forward * -5;  // On recule de 5 unit
        posCurrent += pos.right * 3;     // On va sur la droite de 3 unit

        GameObject tmpBoat = null;
        Player tmpPlayer = null;

        int i;
        int nbPlayers = courses.players.length;
        for (i = 0; i < nbPlayers; i++)
        {
            // positionStart maps a grid slot to a player index, so slot i holds
            // players[positionStart[i]].
            tmpPlayer = (Player)players[(int)courses.positionStart[i]];

            tmpBoat = courses.instantiateBoat(tmpPlayer.boatClass, posCurrent, pos.localRotation);
            tmpBoat.name = tmpPlayer.getName();

            // Every boat starts under IA control; the human boat is switched after the loop.
            tmpBoat.GetComponent<ControlManage>().setControl("IA");
            tmpPlayer.setGameObjectBoat(tmpBoat);
            posCurrent += tmpBoat.transform.forward * -8;

            // Each slot is 8 further back, and the lateral shift alternates: right offsets go +3,
            // then -5, then +3, giving two staggered lanes.
            if (i % 2 != 0) posCurrent += tmpBoat.transform.right * 8; else posCurrent += tmpBoat.transform.right * -8;
        }

        ((Calculator)courses.getPlayerHumain().GetComponent(typeof(Calculator))).isPlayer = true;
        ((ControlManage)courses.getPlayerHumain().GetComponent(typeof(ControlManage))).setControl(string.IsNullOrEmpty(playerControl) ? "IA" : playerControl);

        // With touch control the camera cannot be rotated.
        if (playerControl == "TOUCH")
            ((CameraSources)GameObject.Find("Camera").GetComponent(typeof(CameraSources))).isPossibleToRotate = false;
        else
            ((CameraSources)GameObject.Find("Camera").GetComponent(typeof(CameraSources))).isPossibleToRotate = true;

        ((CameraSources)GameObject.Find("Camera").GetComponent(typeof(CameraSources))).target = courses.getPlayerHumain().transform;
    }

    // Créer le nombre de checkpoint dans le monde
    public virtual void InitialisationTerrain()
    {
        GameObject parent = GameObject.Find("Checkpoints");
        // Unity checks the object itself first, so this is the "Checkpoints" transform, and the
        // loop walks its direct children.
        Transform checkpoints = (Transform)parent.GetComponentInChildren(typeof(Transform));

        foreach (Transform checkpoint in checkpoints)
        {
            // Each checkpoint is lowered by 1, and a "Checkpoint" prefab is placed there and
            // stored in its ReferenceObject.
            checkpoint.position = checkpoint.position - new Vector3(0.0f, 1, 0.0f);
            ((ReferenceObject)checkpoint.GetComponent(typeof(ReferenceObject))).objet =
                (GameObject)Instantiate(Resources.Load("Checkpoint"), checkpoint.position, checkpoint.localRotation);
        }

        GameObject tremplins = GameObject.Find("Tremplins");
        // Jump ramps are switched off for this scene.
        tremplins.active = false;
    }

    public virtual void Update()
    {
        if (startMain && !startCourse)
        {
            GUIMain.MenuGame.btnPauseIsActivate = true;

            int cpt;
            // This local shadows the playersIA field.
            Array playersIA = courses.getPlayersIA();
            Player tmpPlayer = null;
            GameObject tmpBoat = null;

            for (cpt = 0; cpt < playersIA.length; cpt++)
            {
                tmpPlayer = (Player)playersIA[cpt];
                tmpBoat = tmpPlayer.getGameObjectBoat();
                ((Calculator)tmpBoat.GetComponent(typeof(Calculator))).setStartCourse(true);
                ((ControlManage)tmpBoat.GetComponent(typeof(ControlManage))).activateControl();
            }

            ((Calculator)playerHumain.GetComponent(typeof(Calculator))).setStartCourse(true);
            ((ControlManage)playerHumain.GetComponent(typeof(ControlManage))).activateControl();
            startCourse = true;
        }

        // These run on every frame, including before the race starts.
        manageCourse();
        manageClassement();
    }

    public virtual void manageCourse()
    {

        // Cached here for getPositionPlayer, which is called later in this method.
        nbToursPlayer = ((Calculator)playerHumain.GetComponent(typeof(Calculator))).nbTours;

        if (courses.getCurrentCourseIsFinish())
        {
            Application.LoadLevel("Menu");
            guiDecompte.resetDecompte = true; // Je reset le compteur avant parce que sinon rechange et le compteur feinte afficher

            Course tmpCourse = (Course)courses.courses[courses.currentCourse];
            int circuitID = tmpCourse.getCircuit().ID;
            // The saved score comes from the first entry in players.
            Player tmpPlayer = (Player)players[0];

            ManagerSerializer.saveScore(circuitID, tmpPlayer.temps, tmpPlayer.boatClass.Name, courses.getNbTours());
            Classement classement = courses.generateClassementMain();
            guiMain.setGUIMenuClassement(classement);

            guiMain.loadNbPointsPlayer();
            guiMain.activeView("GUIMenuClassement");
        }

        // With 3 laps, this branch is taken once nbTours reaches 4, the same threshold
        // manageClassement uses for arrival.
        if ((nbToursPlayer - 1) >= courses.getNbTours())
        {
            // Si c'est le JOYSTICK Je cache le joystick
            if (playerControl == "JOYSTICK")
            {
                ((GUITexture)GameObject.Find("JoystickZone").GetComponent(typeof(GUITexture))).enabled = false;
                ((GUITexture)((ControlJoystick)playerHumain.GetComponent(typeof(ControlJoystick))).moveJoystick.GetComponent(typeof(GUITexture))).enabled = false;
            }

            ((ControlManage)playerHumain.GetComponent(typeof(ControlManage))).setControl("IA");
            ((ControlManage)playerHumain.GetComponent(typeof(ControlManage))).activateControl();
            // Once finished, the human boat is driven by IA and the arrow is removed.
            Destroy(GameObject.Find("Arrow"));

            // On désactive les élements de GUI pendant la course.
            desactiveGUIGame();

            int position = courses.getPositionPlayerFinish();
            // A result of 0 is shown as position 1.
            if (position == 0) position = 1;

            GameObject.Find("GUIMessage").GetComponent<GUIText>().text = "POSITION " + position;
        }
        else
        {
            // Affiche les informations sur les tours / position / chrono / meilleure tours
            GameObject.Find("GuiNbTours").GetComponent<GUIText>().text = "LAP " + nbToursPlayer + "/" + courses.getNbTours();
            // getPositionPlayer counts the boats ahead, starting from 0, so 2 ahead shows "3/4" in
            // a four-boat race.
            GameObject.Find("GuiPosition").GetComponent<GUIText>().text = (getPositionPlayer(courses.positionPlayer) + 1) + "/" + courses.players.length;
        }

        GameObject.Find("GuiChrono").GetComponent<GUIText>().text = "TIME " + ((Calculator)playerHumain.GetComponent(typeof(Calculator))).getTempsToString();
        GameObject.Find("GuiChronoTour").GetComponent<GUIText>().text = "LAST " + ((Calculator)playerHumain.GetComponent(typeof(Calculator))).getTourTempsToString();
        GameObject.Find("GuiChronoTourDifference").GetComponent<GUIText>().text = ((Calculator)playerHumain.GetComponent(typeof(Calculator))).getTourDifferenceToString();
    }

    public virtual void desactiveGUIGame()
    {
        ((GUIText)GameObject.Find("GuiChrono").GetComponent(typeof(GUIText))).enabled = false;
        ((GUIText)GameObject.Find("GuiChronoTourDifference").GetComponent(typeof(GUIText))).enabled = false;
        ((GUIText)GameObject.Find("GuiChronoTour").GetComponent(typeof(GUIText))).enabled = false;
        ((GUIText)GameObject.Find("GuiNbTours").GetComponent(typeof(GUIText))).enabled = false;
        ((GUIText)GameObject.Find("GuiPosition").GetComponent(typeof(GUIText))).enabled = false;
    }

    public virtual void manageClassement()
    {
        int cpt;
        Array players = courses.getPlayers();
        Player tmpPlayer = null;

        for (cpt = 0; cpt < courses.players.length; cpt++)
        {
            tmpPlayer = (Player)players[cpt];
            // isArrived stops a finisher from being counted again on later frames.
            if (!tmpPlayer.isArrived && (((Calculator)tmpPlayer.getGameObjectBoat().GetComponent(typeof(Calculator))).nbTours > courses.getNbTours()))
            {
                GUIMain.MenuGame.btnPauseIsActivate = false;

                // Le joueur est arrivé
                positionArrived += 1;
                tmpPlayer.isArrived = true;
                // Points depend on the finishing order held in positionArrived.
                tmpPlayer.addPointFromPosition(positionArrived);
                tmpPlayer.position = positionArrived;
                tmpPlayer.temps = ((Calculator)tmpPlayer.getGameObjectBoat().GetComponent(typeof(Calculator))).getTempsToString();
            }
        }
    }

    /// <summary>
    /// Counts the other boats ahead: those on a later lap, on the same lap at a higher waypoint, or
    /// at the same lap and waypoint but closer to it. Laps are compared with nbToursPlayer, which
    /// manageCourse sets from the human boat. Equal values count for neither boat.
    /// </summary>
    public virtual int getPositionPlayer(int index)
    {
        Array players = courses.getPlayers();
        Player joueur = (Player)players[index];
        Player tmpPlayer = null;

        int waypointPlayer = ((Calculator)joueur.getGameObjectBoat().GetComponent(typeof(Calculator))).currentWaypoint;
        int distancePlayer = ((Calculator)joueur.getGameObjectBoat().GetComponent(typeof(Calculator))).getMagnitudeToWaypoint();
        int res = 0;

        int cpt;
        for (cpt = 0; cpt < players.length; cpt++)
        {
            tmpPlayer = (Player)players[cpt];

            if (index != cpt)
            {
                if (((Calculator)tmpPlayer.getGameObjectBoat().GetComponent(typeof(Calculator))).nbTours > nbToursPlayer)
                    res += 1;
                else if (((Calculator)tmpPlayer.getGameObjectBoat().GetComponent(typeof(Calculator))).currentWaypoint > waypointPlayer && ((Calculator)tmpPlayer.getGameObjectBoat().GetComponent(typeof(Calculator))).nbTours == nbToursPlayer)
                    res += 1;
                else if (((Calculator)tmpPlayer.getGameObjectBoat().GetComponent(typeof(Calculator))).getMagnitudeToWaypoint() < distancePlayer && ((Calculator)tmpPlayer.getGameObjectBoat().GetComponent(typeof(Calculator))).currentWaypoint == waypointPlayer && ((Calculator)tmpPlayer.getGameObjectBoat().GetComponent(typeof(Calculator))).nbTours == nbToursPlayer)// Plus qu'un joueur est proche du waypoint = 1er
                    res += 1;
            }
        }

        // Returns 0 when no boat is ahead.
        return res;
    }

    public virtual int getLevelIA()
    {
        // Returns the AI level stored on the courses object.
        return courses.level;
    }

    public virtual void Main()
    {

    }
}
