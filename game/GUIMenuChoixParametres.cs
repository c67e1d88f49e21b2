/*
 * Race settings screen with three three-column grids for difficulty, lap count and bot count,
 * followed by BACK and GO buttons that call static handlers. Selections are stored as indices, and
 * the parallel int arrays turn the lap and bot indices into actual counts.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuChoixParametres : View {
	
	public string name = "GUIMenuChoixParametres";
	/// <summary>
	/// Index into StringsLevel; the default 1 starts on MEDIUM.
	/// </summary>
	public int selectedLevel = 1;
	public string[] StringsLevel = {"EASY", "MEDIUM", "HARD"};
	public static System.Action launchGameHandler;
	public static System.Action openGUIMenuBackHandler;
	/// <summary>
	/// Index shared by StringsLabelNbTours and StringsNbTours; the default 1 means
	/// StringsNbTours[1] = 3 laps.
	/// </summary>
	public int selectedNbTours = 1;
	public string[] StringsLabelNbTours = {"2 LAPS", "3 LAPS", "4 LAPS"};
	public int[] StringsNbTours = {2, 3, 4};
	/// <summary>
	/// The default 2 selects "3 BOTS", which maps to StringsNbIA[2] = 3.
	/// </summary>
	public int selectedNbIA = 2;
	public string[] StringsLabelNbIA = {"1 BOT", "2 BOTS", "3 BOTS"};
	public int[] StringsNbIA = {1, 2, 3};
	public ManagerPartie managerPartie;
	
	public GUIMenuChoixParametres (ManagerPartie managerPartie){
		this.managerPartie = managerPartie;
	}

	public virtual void render(){
		
		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;
		
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), GUI.skin.GetStyle ("Menu"));
			GUILayout.Label ("SETTINGS");
				selectedLevel = GUILayout.SelectionGrid (selectedLevel, StringsLevel, 3);
				selectedNbTours = GUILayout.SelectionGrid (selectedNbTours, StringsLabelNbTours, 3);
				selectedNbIA = GUILayout.SelectionGrid (selectedNbIA, StringsLabelNbIA, 3);
		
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
