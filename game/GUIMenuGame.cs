/*
 * In-race overlay driven by a single pause flag, which also sets the time scale on every frame.
 * When paused, it dims the screen, freezes time and offers resume, restart and retire. Otherwise
 * it shows camera and pause buttons, but only when they are enabled, and keeps time running.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuGame : View {

	public string name = "GUIMenuGame";
	public bool menuPauseOpen;
	public GUIDecompte GuiDecompte;
	public static System.Action openGUIMenuRetireHandler;
	public static System.Action openGUIMenuRestartRaceHandler;
	public bool btnPauseIsActivate;
	
	public GUIMenuGame (GUIDecompte GuiDecompte){
		this.GuiDecompte = GuiDecompte;
	}
	
	public virtual void render(){
		
		if (menuPauseOpen) {
			
			Rect returnRect = new Rect (0, 0, Screen.width, Screen.height);
			Texture overlay = Resources.Load("overlay") as Texture;
			GUI.DrawTexture(returnRect, overlay);
			GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;
			
			// Set on every paused frame; the unpaused branch sets it back to 1, so RESUME only
			// needs to clear the flag.
			Time.timeScale = 0f;
			
			GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), GUI.skin.GetStyle("MenuGame"));
				GUILayout.Label("PAUSE");
					if (GUILayout.Button ("RESUME")) {
						menuPauseOpen = false;
					}
					if (GUILayout.Button ("RESTART RACE")) {
						openGUIMenuRestartRaceHandler();
						menuPauseOpen = false;
						// Flags the GUIDecompte to reset and start, after the restart handler has
						// run.
						GuiDecompte.resetDecompte = true;
						GuiDecompte.startMain = true;
					}
					if (GUILayout.Button("RETIRE", GUI.skin.GetStyle("BtnBlack"))){
						menuPauseOpen = false;
						openGUIMenuRetireHandler();
					}
			GUILayout.EndArea();
			}else{
				// The buttons stay hidden until btnPauseIsActivate is set, but time still runs at
				// normal speed.
				if (btnPauseIsActivate) {
					if (GUI.Button(new Rect(Screen.width - 370, 17, 85, 70),"", GUI.skin.GetStyle("BtnCamera"))) {
						(GameObject.Find ("Camera").GetComponent(typeof(CameraFollow)) as CameraFollow).nextCamera();
					}
						if (GUI.Button(new Rect(Screen.width - 280, 17, 85, 70),"", GUI.skin.GetStyle("BtnPause"))) {
							menuPauseOpen = true;
						}
				}
				Time.timeScale = 1f;
			}
	}
}
