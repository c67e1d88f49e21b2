/*
 * Drives the game's menu screens through Unity's immediate-mode GUI. One persistent component owns
 * the menu objects, keys them by name, and on each OnGUI renders the one named in activeViewName.
 * Navigation goes through activeView, which appends a name to NavigationPath, and previousView,
 * which steps back along that path; Update also calls previousView when Escape is pressed. Menu
 * transitions are static delegate fields on the menu classes, assigned in Start and often nested,
 * so an inner handler exists only once its outer step has run. A race is set up by filling a
 * Courses or FreeMode object from menu choices, handing it to ManagerPartie and loading its scene
 * through the loading view.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.Advertisements;
using Array = UnityScript.Lang.Array;


/// <summary>
/// Shared game and menu objects are static, so the delegates assigned in Start can reach them
/// through the class. Instance fields hold navigation state and ad settings.
/// </summary>
[Serializable]
public  class GUIMain : MonoBehaviour {

    /// <summary>
    /// Created once in Awake; the same instance is passed to each menu constructor that takes one,
    /// so those menus and this class share it.
    /// </summary>
    [System.NonSerialized] public static ManagerPartie managerPartie;
    /// <summary>
    /// Set to Course or FreeMode whenever a mode is chosen or a championship is resumed; it keeps
    /// the last choice until another one is made.
    /// </summary>
    [System.NonSerialized] public static TypePartie typePartie;

    /// <summary>
    /// A new Courses object is built each time a race or championship is set up; the ranking
    /// handler calls HasNext on it, so a race must have been set up before that view is used.
    /// </summary>
    [System.NonSerialized] public static Courses courses;
    [System.NonSerialized] public static FreeMode freeMode;
    [System.NonSerialized] public static GUIDecompte GuiDecompte;

    [System.NonSerialized] public static GUIMenuAvis          MenuAvis;
    [System.NonSerialized] public static GUIMenuMain          MenuMain;
    [System.NonSerialized] public static GUIMenuStartRace     MenuStartRace;
    [System.NonSerialized] public static GUIMenuResumeChampionship     MenuResumeChampionship;
    [System.NonSerialized] public static GUIMenuChoixCircuit  MenuChoixCircuit;
    [System.NonSerialized] public static GUIMenuChoixBoat MenuChoixBoat;
    [System.NonSerialized] public static GUIMenuChoixParametres MenuChoixParametres;
    [System.NonSerialized] public static GUIMenuChoixFreeMode   MenuChoixFreeMode;
    [System.NonSerialized] public static GUIMenuOptions       MenuOptions;
    [System.NonSerialized] public static GUIMenuGame          MenuGame;
    [System.NonSerialized] public static GUIMenuGameFreeMode MenuGameFreeMode;
    [System.NonSerialized] public static GUIMenuClassement    MenuClassement;
    [System.NonSerialized] public static GUIMenuHistory       MenuHistory;
    [System.NonSerialized] public static GUIMenuChargement    MenuChargement;

    /// <summary>
    /// Must be a key of viewByName by the time OnGUI runs, because OnGUI looks the view up by this
    /// name.
    /// </summary>
    public string activeViewName;
    public Hashtable viewByName;
    /// <summary>
    /// Acts as a stack of view names, with the current view last; it is reset to hold only the main
    /// menu's name when a race mode is chosen or a mode is exited.
    /// </summary>
    public Array NavigationPath = new Array();
    /// <summary>
    /// Set to the game or free-mode view's name before the loading view is shown; nothing in this
    /// class reads it.
    /// </summary>
    public string nextActiveViewName = System.String.Empty;
    /// <summary>
    /// Stays false while Escape is held, so one press gives exactly one previousView call.
    /// </summary>
    public bool releaseTouch = true;
    /// <summary>
    /// Recomputed every frame in Update: false on either game view, true on every other view.
    /// </summary>
    public bool advertissementIsActivate = true;
    public string s = System.String.Empty;


        public string unityGameId = "YOUR_UNITY_GAME_ID";
        /// <summary>
        /// Gates both ad initialization and ad display; when false, neither method calls the ads
        /// API.
        /// </summary>
        public bool useUnityAds = true;
        public bool testModeUnityAds = false;



    /// <summary>
    /// Runs before Start, so every menu already exists when Start registers the menus by name and
    /// assigns their handlers.
    /// </summary>
    public void Awake ()
    {
        // on vérifie que le fichier existe et on le crée sinon
        if(!Files.existFile(Files.fileNamePoints))
        {
            // A missing points file is created holding the text "0", so later point reads find a
            // value.
            int points = 0;
            Files.WriteFile(Files.fileNamePoints,points.ToString());
        }

        initializeAdvertisement ();

        GuiDecompte         = (GUIDecompte)GetComponent(typeof(GUIDecompte));
        managerPartie       = new ManagerPartie ();
        
        MenuAvis            = new GUIMenuAvis ();
        MenuMain            = new GUIMenuMain ();
        MenuResumeChampionship    = new GUIMenuResumeChampionship ();
        MenuStartRace       = new GUIMenuStartRace ();

        MenuChoixCircuit    = new GUIMenuChoixCircuit (managerPartie);
        MenuChoixBoat       = new GUIMenuChoixBoat (managerPartie);
        MenuChoixParametres = new GUIMenuChoixParametres (managerPartie);
        MenuChoixFreeMode   = new GUIMenuChoixFreeMode (managerPartie);
        MenuOptions         = new GUIMenuOptions();
        MenuGame            = new GUIMenuGame (GuiDecompte);
        MenuGameFreeMode    = new GUIMenuGameFreeMode ();
        MenuHistory         = new GUIMenuHistory();
        MenuClassement       = new GUIMenuClassement();
        MenuChargement      = new GUIMenuChargement();

        // Only a total strictly above 500 opens on MenuAvis; a player with exactly 500 points
        // starts on the main menu.
        if (managerPartie.getNbPointsPlayer () > 500) {
            activeViewName = MenuAvis.name;
        } else {
            activeViewName = MenuMain.name;
        }
    }

    public void Start ()
    {
        // Stored options are loaded only when some exist; otherwise the menus keep their defaults.
        if (!ManagerSerializer.isEmptyOptions ())
        {
            ManagerSerializer.loadOptions ();        
        }

        NavigationPath.Add (MenuMain.name);
        // Keeps this component alive across scene loads, so the menus, the navigation path and the
        // handlers survive when a race scene or the menu scene is loaded.
        DontDestroyOnLoad (this);
        // Life Cycle All View is By Name Like Index 
        viewByName = new Hashtable ();
        
        // Each view must be registered here; a name missing from this table makes OnGUI's lookup
        // return null.
        viewByName [MenuAvis.name] = MenuAvis;
        viewByName [MenuMain.name] = MenuMain;
        viewByName [MenuStartRace.name] = MenuStartRace;
        viewByName [MenuResumeChampionship.name] = MenuResumeChampionship;
        viewByName [MenuChoixCircuit.name] = MenuChoixCircuit;
        viewByName [MenuChoixBoat.name] = MenuChoixBoat;
        viewByName [MenuChoixParametres.name] = MenuChoixParametres;
        viewByName [MenuChoixFreeMode.name] = MenuChoixFreeMode;
        viewByName [MenuOptions.name] = MenuOptions;
        viewByName [MenuGame.name] = MenuGame;
        viewByName [MenuGameFreeMode.name] = MenuGameFreeMode;
        viewByName [MenuClassement.name] = MenuClassement;
        viewByName [MenuHistory.name] = MenuHistory;
        viewByName [MenuChargement.name] = MenuChargement;

        // Add Event For Next Or Back
        GUIMenuAvis.openGUIMenuYESHandler = delegate { 
            // Opens an external page and leaves the active view unchanged.
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.brinelin.boatracing");
        };
        GUIMenuAvis.openGUIMenuNOHandler = delegate { 
            activeView(MenuMain.name);
        };

        // Choosing a race mode restarts the path from the main menu, so Back cannot return to
        // views visited before this point.
        GUIMenuMain.openGUIMenuStartRaceHandler = delegate {
            NavigationPath = new Array();
            NavigationPath.Add (MenuMain.name);
            activeView (MenuStartRace.name);

            // These handlers are assigned only when the start-race menu is opened, and each inner
            // one only after its outer step runs.
            GUIMenuStartRace.openGUIMenuChoixCircuitHandler = delegate {
                activeView (MenuChoixCircuit.name);
                GUIMenuChoixCircuit.openGUIMenuChoixBoatHandler = delegate {
                    activeView (MenuChoixBoat.name);
                    MenuChoixBoat.textBtnNext = "NEXT";
                    // A single race is a fresh Courses object holding one Course built from the
                    // circuit chosen in the circuit menu.
                    courses = new Courses ();
                    typePartie = TypePartie.Course;
                    Circuit circuit = MenuChoixCircuit.circuit;
                    Course course = new Course (circuit);
                    
                    courses.addCourse (course);
                    GUIMenuChoixBoat.openGUIMenuChoixParametres = delegate {
                        activeView (MenuChoixParametres.name);
                        courses.choixBoatPlayer = MenuChoixBoat.indexBoat;
                        
                        GUIMenuChoixParametres.launchGameHandler = delegate {
                            // The menu's selection is zero-based, while the stored level starts at
                            // 1: selection 0 gives level 1.
                            courses.level = MenuChoixParametres.selectedLevel + 1;
                            courses.nbTours = MenuChoixParametres.StringsNbTours [MenuChoixParametres.selectedNbTours];
                            courses.nbIA = MenuChoixParametres.StringsNbIA [MenuChoixParametres.selectedNbIA];
                            managerPartie.getLibrairies().getPlayers ().resetPlayers();
                            courses.addPlayers (managerPartie.getLibrairies ().getPlayers (), managerPartie.getLibrairies ().getBoats ().getBoats ());
                            managerPartie.setPartie (courses);
                            // par defaut car obligatoire
                            activeView (MenuGame.name);
                            // The game view is pushed onto the path before the loading view, so
                            // the path ends with both names, and previousView ignores Back while
                            // either is active.
                            MenuChargement.setScene (courses.Launch ());
                            nextActiveViewName = MenuGame.name;
                            activeView (MenuChargement.name);
                            // Only this single-race launch requests an ad; it is requested after
                            // the loading view is set and before the scene load starts.
                            launchAdvertisement ();
                            MenuChargement.loadScene ();
                        };
                        GUIMenuChoixParametres.openGUIMenuBackHandler = delegate {
                            previousView ();
                        };
                    };
                    GUIMenuChoixBoat.openGUIMenuBackHandler = delegate {
                        previousView ();
                    };
                };
                GUIMenuChoixCircuit.openGUIMenuBackHandler = delegate {
                    previousView ();
                };
            };

            // When a saved championship exists the player is asked whether to resume it; otherwise
            // a new one is set up at once.
            GUIMenuStartRace.openGUIMenuChoixBoatHandler = delegate {

                if(!ManagerSerializer.isEmptyChampionship())
                {
                    activeView (MenuResumeChampionship.name);
                    GUIMenuResumeChampionship.openGUIMenuYESHandler = delegate {
                        resumeChampionnat();
                    };
                    GUIMenuResumeChampionship.openGUIMenuNOHandler = delegate {
                        newChampionnat();
                    };
                    GUIMenuResumeChampionship.openGUIMenuMainRaceHandler = delegate {
                        previousView ();
                    };
                }else{

                    newChampionnat();
                }

            };

            // Free mode reuses the circuit and boat menus and overwrites their static handlers, so
            // whichever branch ran last decides what those menus do next.
            GUIMenuStartRace.openGUIMenuChoixFreeModeHandler = delegate {
                activeView (MenuChoixCircuit.name);
                GUIMenuChoixCircuit.openGUIMenuChoixBoatHandler = delegate {
                    activeView (MenuChoixBoat.name);
                    freeMode = new FreeMode (managerPartie);
                    typePartie = TypePartie.FreeMode;
                    freeMode.AddCircuitByIndex (MenuChoixCircuit.indexCircuit);
                    // In free mode the boat menu's next button launches the race directly,
                    // skipping the parameter menu.
                    MenuChoixBoat.textBtnNext = "GO !";
                    GUIMenuChoixBoat.openGUIMenuChoixParametres = delegate {
                        freeMode.setIndexBoatPlayer (MenuChoixBoat.indexBoat);
                        MenuChargement.setScene (freeMode.Launch ());
                        nextActiveViewName = MenuGameFreeMode.name;
                        activeView (MenuChargement.name);
                        MenuChargement.loadScene ();
                    };
                    GUIMenuChoixBoat.openGUIMenuBackHandler = delegate {
                        previousView ();
                    };
                };
                GUIMenuChoixCircuit.openGUIMenuBackHandler = delegate {
                    previousView ();
                };
            };


            GUIMenuStartRace.openGUIMenuMainHandler = delegate {
                previousView ();
            };
        };

        GUIMenuMain.openGUIMenuOptionsHandler = delegate {
            activeView (MenuOptions.name);
            // Options are written out only when leaving the options menu through this handler.
            GUIMenuOptions.openGUIMenuMainHandler = delegate {
                ManagerSerializer.saveOptions();
                previousView();
            };
        };

        GUIMenuMain.openGUIMenuExitHandler = delegate {
            Application.Quit();
        };

        // Restart reloads the scene that was last passed to setScene, without rebuilding the race
        // data.
        GUIMenuGame.openGUIMenuRestartRaceHandler = delegate {
            MenuChargement.loadScene ();
        };

        GUIMenuGame.openGUIMenuRetireHandler = delegate {
            ExitCurrentMode();
        };

        GUIMenuGameFreeMode.openGUIMenuRetireHandler = delegate {
            ExitCurrentMode();
        };

        GUIMenuClassement.openGUIMenuHistoryMainHandler = delegate {
            // The flag is cleared before the history view is shown, presumably so the view builds
            // its content again on each visit.
            MenuHistory.historyIsGenerate = false;
            activeView (MenuHistory.name);
            GUIMenuHistory.openGUIMenuBackMainHandler = delegate {
                // Going back from history calls activeView rather than previousView, so the
                // ranking view's name is appended to the path again.
                activeView (MenuClassement.name);
            };
        };

        GUIMenuClassement.openGUIMenuNextCourseOrClassementMainHandler = delegate {
            // Requires courses to be set; while more courses remain, the next one is launched the
            // same way as the first.
            if (courses.HasNext ()) {
                courses.NextCourse ();
                MenuChargement.setScene (courses.Launch ());
                nextActiveViewName = MenuGame.name;
                activeView (MenuChargement.name);
                MenuChargement.loadScene ();
                managerPartie.loadNbPointsPlayer(); 
                // The championship is saved after advancing to and launching the next course, and
                // after the point total is reloaded.
                ManagerSerializer.saveChampionship();

            } else {

                // After the last course, a championship's save is deleted; a single race has no
                // save to remove.
                if(courses.isChampionship()){
                    ManagerSerializer.deleteSaveChampionship();
                }

                managerPartie.loadNbPointsPlayer();  
                activeView (MenuMain.name);
            }
        };
    }

    /// <summary>
    /// Rebuilds a championship from its saved JSON by fixed positions: objects 0 to 4 of
    /// "championship" hold the boat index, level, lap count, AI count and current course, and
    /// object 5 holds the "Classement" array. Numbers are cast to int, which drops any fraction.
    /// </summary>
    public void resumeChampionnat()
    {
            json dataChampionship = ManagerSerializer.getChampionship();
                            // RECUP BOAT THE PLAYER

                            int indexBoat      = (int)dataChampionship.getArray("championship").getObject(0).getNumber("indexboat");
                            int level          = (int)dataChampionship.getArray("championship").getObject(1).getNumber("level");
                            int nbTours        = (int)dataChampionship.getArray("championship").getObject(2).getNumber("nbtours");
                            int nbIA           = (int)dataChampionship.getArray("championship").getObject(3).getNumber("nbIA");
                            int currentCourse  = (int)dataChampionship.getArray("championship").getObject(4).getNumber("currentCourse");
                            
                            courses = new Courses();
                            courses.addAllCourses(managerPartie);

                            typePartie = TypePartie.Course;
                            courses.choixBoatPlayer = indexBoat;
                            courses.level = level;
                            courses.nbTours = nbTours;
                            courses.nbIA = nbIA;
                            courses.setCurrentCourse(currentCourse);

                            // Reads nbIA + 1 ranking entries, one per AI plus the player: with
                            // nbIA 3, entries 0 to 3 are read. Each entry's "player" array holds
                            // ID_Boat, name and nbPointsTotal at positions 0, 1 and 2.
                            for (int i = 0; i < nbIA +1 ; i++) {

                                int ID_Boat= (int)dataChampionship.getArray("championship").getObject(5).getArray("Classement").getObject(i).getArray("player").getObject(0).getNumber("ID_Boat");
                                
                                    string name = dataChampionship.getArray("championship").getObject(5).getArray("Classement").getObject(i).getArray("player").getObject(1).getString("name");
                               
                                
                                    int nbPointsTotal = (int)dataChampionship.getArray("championship").getObject(5).getArray("Classement").getObject(i).getArray("player").getObject(2).getNumber("nbPointsTotal");
                                managerPartie.getLibrairies().getPlayers().resetPlayers();
                                courses.addPlayers(ID_Boat,name,nbPointsTotal,managerPartie.getLibrairies().getPlayers(),managerPartie.getLibrairies().getBoats().getBoats());                             
                                
                            }

                            // Start positions are initialized only after all players have been
                            // added, then the race is handed to the manager and launched like a
                            // new race, but without an ad.
                            courses.positionStartInitialisation();
                            managerPartie.setPartie (courses);
                            // par defaut car obligatoire
                            activeView (MenuGame.name);
                            MenuChargement.setScene (courses.Launch ());
                            nextActiveViewName = MenuGame.name;
                            activeView (MenuChargement.name);
                            MenuChargement.loadScene ();
    }


    /// <summary>
    /// Starts a championship over every course, unlike a single race, which holds one. Its handlers
    /// replace the boat and parameter menus' static handlers, just as the single-race path does.
    /// </summary>
    public void newChampionnat()
    {
        activeView (MenuChoixBoat.name);
        MenuChoixBoat.textBtnNext = "NEXT";
        courses = new Courses ();
        courses.addAllCourses(managerPartie);
        typePartie = TypePartie.Course;
        
        GUIMenuChoixBoat.openGUIMenuChoixParametres = delegate {
            activeView (MenuChoixParametres.name);
            courses.choixBoatPlayer = MenuChoixBoat.indexBoat;
            
            GUIMenuChoixParametres.launchGameHandler = delegate {
                courses.level = MenuChoixParametres.selectedLevel + 1;
                courses.nbTours = MenuChoixParametres.StringsNbTours [MenuChoixParametres.selectedNbTours];
                courses.nbIA = MenuChoixParametres.StringsNbIA [MenuChoixParametres.selectedNbIA];
                // Any earlier save is dropped at the launch, so backing out before it keeps the save.
                ManagerSerializer.deleteSaveChampionship();
                managerPartie.getLibrairies().getPlayers ().resetPlayers();
                courses.addPlayers (managerPartie.getLibrairies ().getPlayers (), managerPartie.getLibrairies ().getBoats ().getBoats ());
                managerPartie.setPartie (courses);
                // par defaut car obligatoire
                activeView (MenuGame.name);
                MenuChargement.setScene (courses.Launch ());
                nextActiveViewName = MenuGame.name;
                activeView (MenuChargement.name);
                MenuChargement.loadScene ();
            };
            GUIMenuChoixParametres.openGUIMenuBackHandler = delegate {
                previousView ();
            };
        };
        GUIMenuChoixBoat.openGUIMenuBackHandler = delegate {
            previousView ();
        };

    }

    /// <summary>
    /// Always appends, even when the name is already last: showing the main menu from the main menu
    /// gives a path of [main, main].
    /// </summary>
    public  void activeView (string s)
    {
        activeViewName = s;
        NavigationPath.Add (s);
    }

    /// <summary>
    /// Steps back one view unless the path has only one entry or the current view is a game,
    /// ranking, loading, rating or main view, where Back changes nothing.
    /// </summary>
    public void previousView ()
    {
        if (NavigationPath.length > 1) {

            // The boat preview is destroyed on every Back once the path has more than one entry,
            // even when the view itself does not change.
            MenuChoixBoat.destroyBoat ();
            if(activeViewName != MenuGame.name && activeViewName != MenuClassement.name
                && activeViewName != MenuChargement.name && activeViewName != MenuGameFreeMode.name
                && activeViewName != MenuAvis.name && activeViewName != MenuMain.name){
                // With path [main, start race, circuit], the active view becomes start race and
                // the path shrinks to [main, start race].
                activeViewName = (string)NavigationPath [NavigationPath.length - 2];
                NavigationPath.RemoveAt (NavigationPath.length - 1);
            }

        }

    }

    /// <summary>
    /// Styles are rescaled to the current screen before anything is drawn; the point counter is
    /// drawn over every view except loading and the two game views.
    /// </summary>
    public  void OnGUI ()
    {
        adapteGUIStyles ();
        // If activeViewName is not a key, this yields null and the render call below throws.
        View view = (View)viewByName [activeViewName];
        
        if (activeViewName != MenuChargement.name && activeViewName != MenuGame.name && activeViewName != MenuGameFreeMode.name)
            guiShowPoints ();
        
        view.render ();
    }

    public void loadNbPointsPlayer(){
        managerPartie.loadNbPointsPlayer();
    }

    public void guiShowPoints()
    {
        // The icon and skin are loaded from Resources on every GUI pass.
        Texture IconPoints = (Texture)Resources.Load ("crown");

       GUI.skin = (GUISkin)Resources.Load ("GUISkinMenu", typeof(GUISkin));
       
       // Positions are fixed pixel offsets from the right edge: the icon sits 250 px in, the label
       // 190 px in. Unlike the styles, they do not scale with the screen.
       GUI.DrawTexture (new Rect (Screen.width - 250, 40, 40, 30), IconPoints);

       GUI.Label (new Rect (Screen.width - 190, 40, 100, 20),  managerPartie.getNbPointsPlayer () + " points", GUI.skin.GetStyle ("Label5"));
        
    }

    public void Update ()
    {
        // Acts only on the frame where Escape goes down; on Android, Unity reports the device back
        // button as Escape.
        if (Input.GetKey (KeyCode.Escape) && releaseTouch == true) {
            previousView ();
            releaseTouch = false;
        }

        if (!Input.GetKey (KeyCode.Escape) && releaseTouch == false) {
            releaseTouch = true;
        }


        if(activeViewName == MenuGame.name || activeViewName == MenuGameFreeMode.name)
            advertissementIsActivate = false;
        else
            advertissementIsActivate = true;


    }
    
    /// <summary>
    /// Joins the items as "item &gt;", so {"a", "b"} gives "a &gt;b &gt;". Concatenating onto null
    /// yields a string, but an empty array returns null.
    /// </summary>
    public string AfficheArray(object[] tab)
    {
        int i;
        string affiche = null;
        
        for(i=0; i<tab.Length; i++)
        {
            affiche += tab[i]+" >";
        }
        
        return affiche;
    }

    public Courses getCourses ()
    {
        return courses;
    }
    
    public void setGUIMenuClassement (Classement c)
    {
        MenuClassement.setClassement(c);
    }
    
    /// <summary>
    /// Leaves a game mode: resets the time scale and the path, loads the "Menu" scene, then resets
    /// the countdown and shows the main menu on the component of the object named "DataManager".
    /// </summary>
    public void ExitCurrentMode()
    {
        Time.timeScale = 1;
        NavigationPath = new Array();
        NavigationPath.Add(MenuMain.name);
        
        // The literal passed to activeView below must equal MenuMain.name, or OnGUI will not find
        // the view.
        Application.LoadLevel("Menu");
        
        ((GUIDecompte)GameObject.Find("DataManager").GetComponent(typeof(GUIDecompte))).resetDecompte = true;
        ((GUIMain)GameObject.Find("DataManager").GetComponent(typeof(GUIMain))).activeView("GUIMenuMain");
    }
    
    /// <summary>
    /// Rescales the skin's styles in place on every GUI pass. GetStyle returns the skin's own style
    /// objects, so the new sizes apply wherever the skin is used.
    /// </summary>
    public void adapteGUIStyles()
    {
        GUI.skin = (GUISkin)Resources.Load("GUISkinMenu", typeof(GUISkin));
        
        GUIStyle Menu = GUI.skin.GetStyle("Menu");
        Menu.padding.left = adapteWidth(18);
        Menu.padding.right = adapteWidth(18);
        Menu.padding.top = adapteHeight(10);
        Menu.padding.bottom = adapteHeight(10);
        
        GUIStyle MenuGame = GUI.skin.GetStyle("MenuGame");
        MenuGame.padding.left = adapteWidth(18);
        MenuGame.padding.right = adapteWidth(18);
        MenuGame.padding.top = adapteHeight(17);
        MenuGame.padding.bottom = adapteHeight(17);
        
        GUIStyle Logo = GUI.skin.GetStyle("Logo");
        Logo.margin.bottom = adapteHeight(4);
        Logo.padding.top = adapteHeight(24);
        
        GUIStyle Label = GUI.skin.GetStyle("Label");
        Label.fontSize = adapteHeight(15);
        
        GUIStyle Label2 = GUI.skin.GetStyle("Label2");
        Label2.fontSize = adapteHeight(7);
        
        GUIStyle Label4 = GUI.skin.GetStyle("Label4");
        Label4.fontSize = adapteHeight(6);
        
        GUIStyle Button = GUI.skin.GetStyle("Button");
        Button.fontSize = adapteHeight(3);
        Button.margin.bottom = adapteHeight(1);
        
        GUIStyle BtnRed = GUI.skin.GetStyle("BtnRed");
        BtnRed.fontSize = adapteHeight(3);
        BtnRed.margin.bottom = adapteHeight(1);
        
        GUIStyle BtnBlack = GUI.skin.GetStyle("BtnBlack");
        BtnBlack.fontSize = adapteHeight(3);
        BtnBlack.margin.bottom = adapteHeight(1);
        
        GUIStyle BtnGreen = GUI.skin.GetStyle("BtnGreen");
        BtnGreen.fontSize = adapteHeight(3);
        BtnGreen.margin.bottom = adapteHeight(1);
        
        GUIStyle Vignette = GUI.skin.GetStyle("Vignette");
        Vignette.padding.top = adapteHeight(27);
        Vignette.margin.left = adapteWidth(33);
        Vignette.margin.right = adapteWidth(33);
        
    }
    
    /// <summary>
    /// Converts a percentage of screen width to pixels with integer math, multiplying before
    /// dividing: at 1280 px, 18 gives 23040 / 100 = 230.
    /// </summary>
    public int adapteWidth(int defaut)
    {
        return Screen.width * defaut / 100;
    }
    
    /// <summary>
    /// Same for height: at 720 px, 3 gives 2160 / 100 = 21, with the fraction dropped.
    /// </summary>
    public int adapteHeight(int defaut)
    {
        return Screen.height * defaut / 100;
    }

        /// <summary>
        /// Called from Awake, so the ads service is initialized before any launch tries to show an
        /// ad.
        /// </summary>
        public void initializeAdvertisement ()
        {
            if(useUnityAds) {
                    Advertisement.Initialize(unityGameId, testModeUnityAds);
            }
        }

        /// <summary>
        /// When no ad is ready, nothing is shown and the request is not repeated.
        /// </summary>
        public void launchAdvertisement ()
        {
            if(useUnityAds) {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
            }
        }

}
