/*
 * Free-mode setup screen that lists circuit names in a two-column grid, with BACK and GO buttons
 * that call static handlers. The chosen index is kept in the public indexCircuit field.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuChoixFreeMode : View {
	
	public string name = "GUIMenuChoixFreeMode";
	public static System.Action launchGameHandler;
	public static System.Action openGUIMenuBackHandler;
	
	public int indexCircuit;
	public ManagerPartie managerPartie;
	
	public GUIMenuChoixFreeMode (ManagerPartie managerPartie){
		this.managerPartie = managerPartie;
	}
	
	public virtual void render(){
		string[] c = managerPartie.getLibrairies().getCircuits().getCircuitsToArrayString();
		
		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;
		
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), GUI.skin.GetStyle ("Menu"));
			GUILayout.Label ("TRACK");
			// The grid returns the clicked index, or the previous one if nothing was clicked;
			// index 0 selects the first name in the array, which is fetched again every frame.
			indexCircuit = GUILayout.SelectionGrid (indexCircuit, c, 2);
				GUILayout.BeginHorizontal ();
					if (GUILayout.Button ("BACK", GUI.skin.GetStyle ("BtnBlack"))) {
						openGUIMenuBackHandler();
					}
						if (GUILayout.Button ("GO !", GUI.skin.GetStyle ("BtnGreen"))) {
							launchGameHandler();
					}
				GUILayout.EndHorizontal ();
			GUILayout.EndArea ();
	}
}
