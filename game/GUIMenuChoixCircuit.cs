/*
 * Lets the player cycle through the circuit list with wrapping arrow buttons, showing the selected
 * track's picture and name. The selected Circuit is written to the public circuit field every
 * frame. BACK and NEXT call static handlers.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuChoixCircuit : View {

	public string name = "GUIMenuChoixCircuit";
	public static System.Action openGUIMenuBackHandler;
	public static System.Action openGUIMenuChoixBoatHandler;
	
	public int heightbtn = 100;
	public int widthbtn = 120;
	public int indexCircuit;
	public Circuits c;
	public bool isInstantiateCircuit;
	public Circuit circuit;
	
	public ManagerPartie managerPartie;
	
	public GUIMenuChoixCircuit(ManagerPartie managerPartie){
		this.managerPartie = managerPartie;
		c = managerPartie.getLibrairies().getCircuits ();
	}
	
	public virtual void render(){

		// The arrow size scales from a 1280x800 reference layout, as in the boat menu.
		widthbtn = (120 * Screen.width) / 1280;
		heightbtn = (100 * Screen.height) / 800;
		if (GUI.Button (new Rect (150, Screen.height / 2, widthbtn, heightbtn), "<")) {
			if (indexCircuit > 0) {
				indexCircuit--;
			} else {
				// Wraps to the last circuit; with four circuits, index 0 becomes 3.
				indexCircuit = c.circuits.length - 1;
			}
			isInstantiateCircuit = false;
		}
		if (GUI.Button (new Rect (Screen.width - 150 - widthbtn, Screen.height / 2, widthbtn, heightbtn), ">")) {
			if (indexCircuit < c.circuits.length - 1) {
				indexCircuit++;
			} else {
				indexCircuit = 0;
			}
			isInstantiateCircuit = false;
		}

		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;

		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), GUI.skin.GetStyle ("Menu"));
			GUILayout.Label ("TRACK");
				
				// Resolved after the arrows, so a click in this frame shows the new circuit at
				// once.
				circuit = c.circuits[indexCircuit] as Circuit;
				
				// TexturePresent names a Resources asset, which is loaded every frame and set as
				// the Vignette background. It shows nothing if the asset is not a Texture2D.
				Texture texturePresentCirc = Resources.Load(circuit.TexturePresent) as Texture;
				GUIStyle vignette = GUI.skin.GetStyle("Vignette");
				vignette.normal.background = texturePresentCirc as Texture2D;
				GUILayout.Box("", vignette);
				
				GUILayout.Label ("<color=#FFF>"+ circuit.Name +"</color>", GUI.skin.GetStyle ("Label2"));
				
				GUILayout.BeginHorizontal ();
					if (GUILayout.Button ("BACK", GUI.skin.GetStyle ("BtnBlack"))) {
						openGUIMenuBackHandler();
					}
					if (GUILayout.Button ("NEXT")) {
						openGUIMenuChoixBoatHandler();
				}
				GUILayout.EndHorizontal ();
			GUILayout.EndArea ();
	}
}
