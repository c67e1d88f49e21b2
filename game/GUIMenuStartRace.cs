/*
 * Race-type menu: SINGLE RACE, CHAMPIONSHIP, FREE MODE and BACK each call a static handler that
 * must be assigned before render runs.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIMenuStartRace : View
{
	public string name = "GUIMenuStartRace";

	[NonSerialized]
	public static Action openGUIMenuChoixCircuitHandler;

	[NonSerialized]
	public static Action openGUIMenuChoixBoatHandler;

	[NonSerialized]
	public static Action openGUIMenuMainHandler;

	[NonSerialized]
	public static Action openGUIMenuChoixFreeModeHandler;

	#region Métodos
	public virtual void render()
	{
		GUI.skin = (GUISkin)Resources.Load("GUISkinMenu", typeof(GUISkin));
		GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height), GUI.skin.GetStyle("Menu"));
		GUILayout.Label("START RACE");
		if (GUILayout.Button("SINGLE RACE"))
		{
			openGUIMenuChoixCircuitHandler();
		}
		if (GUILayout.Button("CHAMPIONSHIP"))
		{
			// A championship goes straight to boat selection, while a single race starts with
			// circuit selection.
			openGUIMenuChoixBoatHandler();
		}
		if (GUILayout.Button("FREE MODE"))
		{
			// Free mode uses its own selection handler.
			openGUIMenuChoixFreeModeHandler();
		}
		if (GUILayout.Button("BACK", GUI.skin.GetStyle("BtnBlack")))
		{
			openGUIMenuMainHandler();
		}
		GUILayout.EndArea();
	}
	#endregion
}
