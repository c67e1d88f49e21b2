/*
 * Draws a full-screen prompt asking whether to submit a review, with YES and NO buttons. Each
 * button calls a static handler that is assigned elsewhere, so one assignment serves every
 * instance.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuAvis : View {
	
	public string name = "GUIMenuAvis";
	public static System.Action openGUIMenuYESHandler;
	public static System.Action openGUIMenuNOHandler;
	
	public virtual void render(){
		
		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;
		
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), GUI.skin.GetStyle ("Menu"));
		GUILayout.Box(string.Empty, GUI.skin.GetStyle("Logo"));
		GUILayout.Label("Would you like to submit a\nreview on Google Play ?", GUI.skin.GetStyle("Label2"));
		GUILayout.BeginHorizontal ();
			// GUILayout.Button returns true only in the event pass where the click lands, so each
			// handler fires once per click.
			if(GUILayout.Button ("YES", GUI.skin.GetStyle ("BtnGreen"))){
				openGUIMenuYESHandler();
			}
			if(GUILayout.Button ("NO", GUI.skin.GetStyle("BtnRed"))){
				openGUIMenuNOHandler();
			}
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
	}
}
