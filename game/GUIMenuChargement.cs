/*
 * Shows a full-screen LOADING label and holds a scene name that loadScene later loads, so setScene
 * has to be called before loadScene.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuChargement : View {
	
	public string name = "GUIMenuChargement";
	public string Scene = "";
	
	public virtual void render(){
		
		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;
		
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "LOADING", GUI.skin.GetStyle("LabelLoading"));
		// Resets the time scale to normal speed every time this screen is drawn.
		Time.timeScale = 1f;
	}
	
	public virtual void setScene(string s){
		Scene = s;
	}
	
	public virtual void loadScene(){
		Application.LoadLevel(Scene);
	}
}
