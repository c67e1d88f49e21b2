/*
 * Options view that edits master volume, control scheme and quality level. render applies volume
 * and quality every frame, and appliesChoices re-applies the stored values on demand. The chosen
 * scheme is kept in playerControl for other code to read.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIMenuOptions : View
{
	public string name = "GUIMenuOptions";

	[NonSerialized]
	public static Action openGUIMenuMainHandler;

	public float SoundVolume;

	public string playerControl;

	public string[] playerControlTable;

	public int playerControlIndex;

	public string[] qualityShowTable;

	public int qualityIndex;

	public GUIMenuOptions()
	{
		SoundVolume = 100f;
		playerControl = "TOUCH";
		playerControlTable = new string[]
		{
			"TOUCH",
			"JOYSTICK",
			"KEYBOARD"
		};
		qualityShowTable = new string[]
		{
			"LOW QUALITY",
			"GOOD QUALITY"
		};
	}

	#region Métodos
	public virtual void render()
	{
		GUI.skin = (GUISkin)Resources.Load("GUISkinMenu", typeof(GUISkin));
		GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height), GUI.skin.GetStyle("Menu"));
		GUILayout.Label("OPTIONS");
		GUILayout.Label("Master volume: " + SoundVolume.ToString("F0") + "%", GUI.skin.GetStyle("Label2"));
		SoundVolume = GUILayout.HorizontalSlider(SoundVolume, 0f, 100f);
		// The slider range 0 to 100 maps to listener volume 0 to 1, e.g. 75 gives 0.75.
		AudioListener.volume = SoundVolume / 100f;
		this.playerControlIndex = GUILayout.SelectionGrid(this.playerControlIndex, this.playerControlTable, 3);
		// The index into the three-entry table selects TOUCH, JOYSTICK or KEYBOARD.
		this.playerControl = this.playerControlTable[this.playerControlIndex];
		this.qualityIndex = GUILayout.SelectionGrid(this.qualityIndex, this.qualityShowTable, 2);
		// Index 0 picks the Fastest level; any other index picks Simple.
		if (this.qualityIndex == 0)
		{
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		else
		{
			QualitySettings.currentLevel = QualityLevel.Simple;
		}
		if (GUILayout.Button("BACK", GUI.skin.GetStyle("BtnBlack")))
		{
			// BACK only navigates, since the settings are already applied while rendering.
			openGUIMenuMainHandler();
		}
		GUILayout.EndArea();
	}

	public virtual void appliesChoices()
	{
		AudioListener.volume = SoundVolume / 100f;
		if (this.qualityIndex == 0)
		{
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		else
		{
			QualitySettings.currentLevel = QualityLevel.Simple;
		}
	}
	#endregion
}
