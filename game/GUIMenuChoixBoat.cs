/*
 * Lets the player browse the boat list with wrapping arrow buttons, keeping a 3D model of the
 * selected boat in the scene. Each arrow click destroys the current model and instantiates the
 * next one. The new model takes the y angle last read from the old one, so the viewing angle
 * carries over. The scene light is dimmed while the shown boat needs more points than the player
 * has. BACK and the next-step button destroy the model and restore the light before calling their
 * static handlers.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuChoixBoat : View {
	
	public string name = "GUIMenuChoixBoat";
	public static System.Action openGUIMenuBackHandler;
	public static System.Action openGUIMenuChoixParametres;
	public string textBtnNext;
	public Boats b;
	public string boatName;
	public int heightbtn = 100;
	public int widthbtn = 120;
	public int indexBoat;
	public GameObject boatPresent;
	public bool isInstantiateBoat;
	public double lastRotationConnu = 180f;
	public ManagerPartie managerPartie;
	
	public GUIMenuChoixBoat (ManagerPartie managerPartie){
		this.managerPartie = managerPartie;
		b = managerPartie.getLibrairies().getBoats ();
	}

	public virtual void render(){
		int points = managerPartie.getNbPointsPlayer();
		
		// Scales the arrow buttons from a 1280x800 layout to the current screen; on 1920x1080 this
		// gives 120*1920/1280 = 180 by 100*1080/800 = 135 pixels.
		widthbtn = (120 * Screen.width) / 1280;
		heightbtn = (100 * Screen.height) / 800;
		
		// Recreates the model whenever none exists, for example on the first frame in this menu or
		// after destroyBoat has run.
		if (boatPresent == null && isInstantiateBoat == false){
			showBoat ();
		}
		
		// The left arrow wraps from the first boat to the last; with three boats, index 0 becomes
		// 2.
		if (GUI.Button (new Rect (150, Screen.height / 2, widthbtn, heightbtn), "<")) {
			if (indexBoat > 0) {
				indexBoat--;
			} else {
				indexBoat = b.boats.length - 1;
			}
			destroyBoat ();
			isInstantiateBoat = false;
			showBoat ();
		}
		if (GUI.Button (new Rect (Screen.width - 150 - widthbtn, Screen.height / 2, widthbtn, heightbtn), ">")) {
			if (indexBoat < b.boats.length - 1) {
				indexBoat++;
			} else {
				// The right arrow wraps from the last boat back to index 0.
				indexBoat = 0;
			}
			destroyBoat ();
			isInstantiateBoat = false;
			showBoat ();
		}
		
		// Samples the model's current y angle every frame, so the next boat that showBoat spawns
		// starts at the same orientation.
		if (isInstantiateBoat == true){
			lastRotationConnu = boatPresent.transform.eulerAngles.y;
		}
		
		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;

		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), GUI.skin.GetStyle ("Menu"));
			GUILayout.Label ("BOAT");
				
				// This is read after the arrow handling, so the label and the unlock check reflect
				// a click made in this frame.
				Boat b_select = this.b.boats[indexBoat] as Boat;
				boatName = b_select.Name;
			
				GUIStyle vignette = GUI.skin.GetStyle("Vignette");
				// The circuit menu sets a background on the Vignette style of this same skin, so
				// it is cleared here.
				vignette.normal.background = null;
				GUILayout.Box("", vignette);
				
				// A boat is usable once the player's points reach its threshold. With 50 points, a
				// boat needing 50 is unlocked, while one needing 60 is shown grey with its cost
				// and dims the light.
				if (points >= b_select.NbPointsToUnlock) {
					GUILayout.Label ("<color=#FFF>"+ b_select.Name +"</color>", GUI.skin.GetStyle ("Label2"));
					reinitialiseLight();
				}else{
					GUILayout.Label ("<color=#E0E0E0>"+ b_select.Name +" ("+ b_select.NbPointsToUnlock +" points to unlock)</color>", GUI.skin.GetStyle ("Label2"));
					lowerLight();
				}
				
				GUILayout.BeginHorizontal ();
					if (GUILayout.Button ("BACK", GUI.skin.GetStyle ("BtnBlack"))) {
						destroyBoat();
						reinitialiseLight();
						openGUIMenuBackHandler();
					}
						if (points >= b_select.NbPointsToUnlock) {
							
							GUIStyle buttonNext;
							// The button text is set from outside; only the exact text "GO !" gets
							// the green style.
							if (textBtnNext == "GO !")	buttonNext = GUI.skin.GetStyle("BtnGreen"); 
							else buttonNext = GUI.skin.GetStyle("button"); 
							
							if (GUILayout.Button (textBtnNext, buttonNext)) {
								destroyBoat();
								reinitialiseLight();
								openGUIMenuChoixParametres();
							}
					}
				GUILayout.EndHorizontal ();
			GUILayout.EndArea ();
	}
	
	/// <summary>
	/// Loads the prefab named after the boat's ObjectName plus "_model" and places it at a fixed
	/// position. It then applies the boat's design and restores the remembered y angle.
	/// </summary>
	public virtual void showBoat(){
		Boat boat = b.boats[indexBoat] as Boat;
		
		boatPresent = Object.Instantiate (Resources.Load (boat.ObjectName + "_model"), new Vector3 (30, -0.6f, 15), Quaternion.identity) as GameObject;
		boat.setDesign(boatPresent);
		Vector3 angles = boatPresent.transform.eulerAngles;
		angles.y = (float)lastRotationConnu;
		boatPresent.transform.eulerAngles = angles;
		isInstantiateBoat = true;
	}
	
	/// <summary>
	/// Immediate destruction removes the model within the same GUI call, so the next showBoat does
	/// not overlap it; does nothing when no model exists.
	/// </summary>
	public virtual void destroyBoat(){
		if (boatPresent != null) {
			Object.DestroyImmediate (boatPresent);
			boatPresent = null;	
			isInstantiateBoat = false;
		}
	}
	
	/// <summary>
	/// Looks up the light by name on every call; 0.2 dims it for locked boats, and
	/// reinitialiseLight sets it back to 0.8.
	/// </summary>
	public virtual void lowerLight(){
		(GameObject.Find ("Directional light").GetComponent(typeof(Light)) as Light).intensity = 0.2f;
	}
	
	public virtual void reinitialiseLight(){
		(GameObject.Find ("Directional light").GetComponent(typeof(Light)) as Light).intensity = 0.8f;
	}
}
