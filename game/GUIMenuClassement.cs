/*
 * Draws the ranking screen: setClassement stores a ranking, then each render sets the menu skin,
 * has that ranking draw itself inside a full-screen area, and shows HISTORY and NEXT buttons that
 * call static handlers.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuClassement : View {
	
	public string name = "GUIMenuClassement";
	public Classement classement;
	/// <summary>
	/// These handlers are static, so every instance shares them; pressing a button whose handler is
	/// unassigned throws.
	/// </summary>
	public static System.Action openGUIMenuNextCourseOrClassementMainHandler;
	public static System.Action openGUIMenuHistoryMainHandler;
	
	public virtual void setClassement (Classement c){
		Debug.Log("SetClassement");
		classement = c;
	}
	
	public virtual void render(){
		
		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;
		
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), GUI.skin.GetStyle ("Menu"));
			GUILayout.Label ("RANKING");
			
			// classement must be set through setClassement before the first render, or this call
			// throws.
			classement.GUIClassementMain();
				GUILayout.BeginHorizontal ();
				
					if (GUILayout.Button ("HISTORY", GUI.skin.GetStyle ("BtnBlack"))) {
						openGUIMenuHistoryMainHandler();
					}
					if (GUILayout.Button ("NEXT")) {
						openGUIMenuNextCourseOrClassementMainHandler();
					}
					
				GUILayout.EndHorizontal ();
			GUILayout.EndArea ();
	}
}
