/*
 * Asks whether to resume the championship, offering YES and NO side by side plus a BACK button,
 * each firing its own static handler, which must be set before render runs.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIMenuResumeChampionship : View
{
	public string name = "GUIMenuResumeChampionship";

	[NonSerialized]
	public static Action openGUIMenuYESHandler;

	[NonSerialized]
	public static Action openGUIMenuNOHandler;

	[NonSerialized]
	public static Action openGUIMenuMainRaceHandler;

	#region Métodos
	public virtual void render()
	{
		GUI.skin = (GUISkin)Resources.Load("GUISkinMenu", typeof(GUISkin));
		GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height), GUI.skin.GetStyle("Menu"));
		GUILayout.Box(string.Empty, GUI.skin.GetStyle("Logo"));
		GUILayout.Label("Do you take your championship ?", GUI.skin.GetStyle("Label2"));
		// The horizontal group places YES and NO on one row beneath the question label.
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("YES", GUI.skin.GetStyle("BtnGreen")))
		{
			openGUIMenuYESHandler();
		}
		if (GUILayout.Button("NO", GUI.skin.GetStyle("BtnRed")))
		{
			openGUIMenuNOHandler();
		}
		GUILayout.EndHorizontal();
		if (GUILayout.Button("BACK", GUI.skin.GetStyle("BtnBlack")))
		{
			openGUIMenuMainRaceHandler();
		}
		GUILayout.EndArea();
	}
	#endregion
}
