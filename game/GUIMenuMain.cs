/*
 * Draws the main menu view: two social buttons in the top-right corner that open external pages
 * when a touch ends on them, then a logo and START RACE, OPTIONS and EXIT buttons. Those three
 * buttons invoke static handlers directly, so the handlers must be assigned before render is
 * called.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIMenuMain : View
{
	public string name = "GUIMenuMain";

	[NonSerialized]
	public static Action openGUIMenuStartRaceHandler;

	[NonSerialized]
	public static Action openGUIMenuOptionsHandler;

	[NonSerialized]
	public static Action openGUIMenuExitHandler;

	public string versionGame;

	public bool isUpdated;

	public int BtnWidthHeight;

	public int padding;

	public int space;

	public GUIMenuMain()
	{
		versionGame = "1.0";
		isUpdated = true;
		BtnWidthHeight = Utils.adapteWidth(6);
		padding = Utils.adapteWidth(4);
		space = Utils.adapteWidth(1);
	}

	#region Métodos
	public virtual void render()
	{
		// The first social button sits left of the second: x = width - 2*size - space - padding,
		// e.g. 800 - 96 - 8 - 32 = 664 for size 48, space 8, padding 32.
		Rect rectFacebook = new Rect(Screen.width - BtnWidthHeight * 2 - space - padding, 95f, BtnWidthHeight, BtnWidthHeight);
		Texture imageFacebook = (Texture)Resources.Load("UI Btn Facebook");
		Rect rectTwitter = new Rect(Screen.width - BtnWidthHeight - padding, 95f, BtnWidthHeight, BtnWidthHeight);
		Texture imageTwitter = (Texture)Resources.Load("UI Btn Twitter");
		GUI.DrawTexture(rectFacebook, imageFacebook);
		GUI.DrawTexture(rectTwitter, imageTwitter);
		// These buttons are hit-tested with raw touches instead of GUI events, so they react only
		// to touch input, firing when a finger lifts inside the rect.
		for (int num = 0; num < Input.touchCount; num++)
		{
			Touch touch = Input.GetTouch(num);
			Vector2 position = touch.position;
			// Touch positions have their origin at the bottom-left while GUI rects use the
			// top-left, so y is flipped before the hit test.
			position.y = Screen.height - position.y;
			if (rectFacebook.Contains(position) && touch.phase == TouchPhase.Ended)
			{
				Application.OpenURL("https://social.example/pages/game-page");
			}
			if (rectTwitter.Contains(position) && touch.phase == TouchPhase.Ended)
			{
				Application.OpenURL("https://microblog.example/studio");
			}
		}
		GUI.skin = (GUISkin)Resources.Load("GUISkinMenu", typeof(GUISkin));
		GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height), GUI.skin.GetStyle("Menu"));
		GUILayout.Box(string.Empty, GUI.skin.GetStyle("Logo"));
		if (GUILayout.Button("START RACE"))
		{
			openGUIMenuStartRaceHandler();
		}
		if (GUILayout.Button("OPTIONS"))
		{
			openGUIMenuOptionsHandler();
		}
		if (GUILayout.Button("EXIT", GUI.skin.GetStyle("BtnRed")))
		{
			openGUIMenuExitHandler();
		}
		GUILayout.EndArea();
	}
	#endregion
}
