/*
 * Free-mode pause overlay in which the pause flag chooses between two states. When paused, it
 * shows a dimmed pause panel with time frozen. Otherwise the camera and pause buttons are always
 * visible and time runs at normal speed. REPLACE calls replaceBoat on the DataFreeMode component
 * of the object named Main.
 */
using UnityEngine;
[System.Serializable]
public class GUIMenuGameFreeMode : View {
	
	public string name = "GUIMenuGameFreeMode";
	public static System.Action openGUIMenuRetireHandler;
	public bool menuPauseOpen;
	
	
	public virtual void render(){
		
		// The skin is loaded before branching, so the unpaused buttons also get this skin's
		// styles.
		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;
		
		if (menuPauseOpen) {
				
				Rect returnRect = new Rect (0, 0, Screen.width, Screen.height);
				Texture overlay = Resources.Load("overlay") as Texture;
				GUI.DrawTexture(returnRect, overlay);
				Time.timeScale = 0f;
				
				GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), GUI.skin.GetStyle("MenuGame"));
						GUILayout.Label("PAUSE");
						if (GUILayout.Button ("RESUME")) {
							menuPauseOpen = false;
						}
						if (GUILayout.Button ("REPLACE")) {
							// Clears the flag first, so the next frame takes the unpaused branch
							// and restores time.
							menuPauseOpen = false;
							(GameObject.Find ("Main").GetComponent(typeof(DataFreeMode)) as DataFreeMode).replaceBoat();
						}
						if (GUILayout.Button("RETIRE", GUI.skin.GetStyle("BtnBlack"))){
							menuPauseOpen = false;
							openGUIMenuRetireHandler();
						}
				GUILayout.EndArea();
			}else{
				// Placed further right than in GUIMenuGame, and shown with no activation flag.
				if (GUI.Button(new Rect(Screen.width - 200, 17, 85, 70),"", GUI.skin.GetStyle("BtnCamera"))) {
					(GameObject.Find ("Camera").GetComponent(typeof(CameraFollow)) as CameraFollow).nextCamera();
				}
					if (GUI.Button(new Rect(Screen.width - 110, 17, 85, 70),"", GUI.skin.GetStyle("BtnPause"))) {
						menuPauseOpen = true;
					}
				Time.timeScale = 1f;
			}
	}
}
