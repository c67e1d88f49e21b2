using System;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Chooses between single race, championship and free mode.
/// </summary>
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
		GUILayout.BeginArea(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), GUI.skin.GetStyle("Menu"));
		GUILayout.Label("START RACE", new GUILayoutOption[0]);
		if (GUILayout.Button("SINGLE RACE", new GUILayoutOption[0]))
		{
			openGUIMenuChoixCircuitHandler();
		}
		if (GUILayout.Button("CHAMPIONSHIP", new GUILayoutOption[0]))
		{
			// Championship goes to boat selection first, while single race goes to circuit
			// selection.
			openGUIMenuChoixBoatHandler();
		}
		if (GUILayout.Button("FREE MODE", new GUILayoutOption[0]))
		{
			openGUIMenuChoixFreeModeHandler();
		}
		if (GUILayout.Button("BACK", GUI.skin.GetStyle("BtnBlack"), new GUILayoutOption[0]))
		{
			openGUIMenuMainHandler();
		}
		GUILayout.EndArea();
	}
	#endregion
}
