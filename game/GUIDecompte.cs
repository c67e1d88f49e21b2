using System;
using UnityEngine;

/// <summary>
/// The start countdown, on DataManager. startMain = true starts it; it shows 3, 2, 1, then sets
/// startMain on Main's DataPartie. resetDecompte = true stops a countdown under way.
/// </summary>
[Serializable]
public class GUIDecompte : MonoBehaviour {
	
	public bool startMain;
	public bool resetDecompte;
	public bool decompteEnCours;
	public float timeStart;
	
	public virtual void Update() {
		// The reset is handled before the start, so a reset and a start set in the same frame
		// give a fresh countdown.
		if (resetDecompte) {
			decompteEnCours = false;
			resetDecompte = false;
		}
		if (startMain) {
			startMain = false;
			decompteEnCours = true;
			timeStart = Time.time;
		}
		if (decompteEnCours && Time.time - timeStart >= 3f) {
			decompteEnCours = false;
			((DataPartie)GameObject.Find("Main").GetComponent(typeof(DataPartie))).startMain = true;
		}
	}
	
	public virtual void OnGUI() {
		if (decompteEnCours) {
			GUI.skin = (GUISkin)Resources.Load("GUISkinMenu", typeof(GUISkin));
			int reste = 3 - (int)(Time.time - timeStart);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), reste.ToString(), GUI.skin.GetStyle("LabelDecompte"));
		}
	}
}
