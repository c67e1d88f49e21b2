/*
 * Runs free mode: Awake hides the race HUD texts, removes Arrow and Attacks, switches GUIMain to
 * the free-mode view, spawns the player boat behind the Depart marker with the control scheme
 * chosen in options, and points the camera at it. OnGUI offers a toggle-revealed slider that
 * writes straight into the boat's Drive engine force, and replaceBoat returns the boat to the
 * spawn pose.
 */
using System;
using UnityEngine;

[Serializable]
public class DataFreeMode : MonoBehaviour
{
	public string playerControl;

	public GUIMain guiMain;

	public GUIMenuChoixParametres guiParametres;

	public GameObject player;

	public bool toggleBool;

	#region Métodos
	public virtual void OnGUI()
	{
		GUI.skin = (GUISkin)Resources.Load("GUISkinMenu", typeof(GUISkin));
		Rect position = new Rect(30f, 30f, 280f, 45f);
		this.toggleBool = GUI.Toggle(position, this.toggleBool, "INTERFACE");
		if (this.toggleBool)
		{
			position.y += 35f;
			GUI.Label(position, "<color=#000>ENGINE FORCE :</color>", GUI.skin.GetStyle("Label2"));
			// The slider sits below the label and reads and writes Drive.engineForce each frame,
			// clamped to 0 to 30000.
			position.y += 65f;
			((Drive)this.player.GetComponent(typeof(Drive))).engineForce = GUI.HorizontalSlider(position, ((Drive)this.player.GetComponent(typeof(Drive))).engineForce, 0f, 30000f);
		}
	}

	public virtual void Awake()
	{
		this.desactiveComponents();
		this.guiMain = (GUIMain)GameObject.Find("DataManager").GetComponent(typeof(GUIMain));
		this.guiMain.activeView("GUIMenuGameFreeMode");
		this.playerControl = GUIMain.MenuOptions.playerControl;
		Transform depart = GameObject.Find("Depart").transform;
		Vector3 position = depart.position;
		// The spawn point is five units behind Depart along its forward axis, e.g. Depart at z=10
		// facing +z gives z=5.
		position += depart.forward * -5f;
		FreeMode freeMode = GUIMain.freeMode;
		this.player = freeMode.instantiateBoat(position, depart.localRotation);
		this.player.name = "PLAYER";
		((ControlManage)this.player.GetComponent(typeof(ControlManage))).setControl(this.playerControl);
		((ControlManage)this.player.GetComponent(typeof(ControlManage))).activateControl();
		// Touch control disables camera rotation; any other scheme, such as JOYSTICK or KEYBOARD,
		// enables it.
		if (this.playerControl == "TOUCH")
		{
			((CameraSources)GameObject.Find("Camera").GetComponent(typeof(CameraSources))).isPossibleToRotate = false;
		}
		else
		{
			((CameraSources)GameObject.Find("Camera").GetComponent(typeof(CameraSources))).isPossibleToRotate = true;
		}
		((CameraSources)GameObject.Find("Camera").GetComponent(typeof(CameraSources))).target = this.player.transform;
		// Free mode leaves the pause button inactive and disables the boat's Calculator component.
		GUIMain.MenuGame.btnPauseIsActivate = false;
		((Calculator)this.player.GetComponent(typeof(Calculator))).enabled = false;
	}

	/// <summary>
	/// Repeats the offset and rotation used in Awake, so the boat reappears at its spawn pose; its
	/// velocity is not touched here.
	/// </summary>
	public virtual void replaceBoat()
	{
		Transform depart = GameObject.Find("Depart").transform;
		Vector3 position = depart.position;
		position += depart.forward * -5f;
		this.player.transform.position = position;
		this.player.transform.rotation = depart.localRotation;
	}

	public virtual void desactiveComponents()
	{
		((GUIText)GameObject.Find("GuiChrono").GetComponent(typeof(GUIText))).enabled = false;
		((GUIText)GameObject.Find("GuiChronoTour").GetComponent(typeof(GUIText))).enabled = false;
		((GUIText)GameObject.Find("GuiNbTours").GetComponent(typeof(GUIText))).enabled = false;
		((GUIText)GameObject.Find("GuiPosition").GetComponent(typeof(GUIText))).enabled = false;
		((GUIText)GameObject.Find("GuiChronoTourDifference").GetComponent(typeof(GUIText))).enabled = false;
		UnityEngine.Object.Destroy(GameObject.Find("Arrow"));
		UnityEngine.Object.Destroy(GameObject.Find("Attacks"));
	}
	#endregion
}
