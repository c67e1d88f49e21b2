/*
 * On-screen joystick driver that works entirely in OnGUI. It draws the held attack's button,
 * launches the attack when a touch rests on that button, shows or hides the JoystickZone and
 * joystick textures according to showControl, and while control is on copies the joystick's
 * position into Drive. moveJoystick is assigned by ControlManage in Awake.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Control/Joystick")]
[RequireComponent(typeof(Drive))]
public class ControlJoystick : MonoBehaviour
{
    public GameObject moveJoystick;
    public bool control;
    public bool showControl;
    public ManagerAttack managerAttack;
    /// <summary>
    /// There is no Awake here, so the button keeps these constructor pixel sizes.
    /// </summary>
    public int heightbtn;
    public int widthbtn;
    public int paddingmain;

    public ControlJoystick()
    {
        showControl = true;
        heightbtn = 160;
        widthbtn = 160;
        paddingmain = 60;
    }

    public virtual void Start()
    {
        managerAttack = (ManagerAttack)gameObject.GetComponent(typeof(ManagerAttack));
    }

    public virtual void activateControl()
    {
        control = true;
    }

    public virtual void desactivateControl()
    {
        // Hides the joystick textures as well as stopping input; activateControl does not set
        // showControl back to true.
        showControl = false;
        control = false;
    }

    public virtual void OnGUI()
    {
        if (managerAttack.attack != string.Empty)
        {
            Rect rectAttack = new Rect(paddingmain, Screen.height - paddingmain - heightbtn, widthbtn, heightbtn);
            if (managerAttack.attack == "attack_turbo")
            {
                Texture textureTurbo = (Texture)Resources.Load("btn_turbo");
                GUI.DrawTexture(rectAttack, textureTurbo);
            }
            if (managerAttack.attack == "attack_mine")
            {
                Texture textureMine = (Texture)Resources.Load("btn_mine");
                GUI.DrawTexture(rectAttack, textureMine);
            }
            int i;
            for (i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                Vector2 point = touch.position;
                // Converts the touch's bottom-up y into GUI's top-down y: on a 1080 px screen, a
                // touch at y 100 becomes 980.
                point.y = Screen.height - point.y;
                if (rectAttack.Contains(point))
                {
                    // Only a resting finger fires; the Began and Moved phases do not.
                    if (touch.phase == TouchPhase.Stationary)
                    {
                        StartCoroutine(managerAttack.launchAttack());
                    }
                }
            }
        }
        if (showControl)
        {
            ((GUITexture)GameObject.Find("JoystickZone").GetComponent(typeof(GUITexture))).enabled = true;
            ((GUITexture)moveJoystick.GetComponent(typeof(GUITexture))).enabled = true;
        }
        else
        {
            ((GUITexture)GameObject.Find("JoystickZone").GetComponent(typeof(GUITexture))).enabled = false;
            ((GUITexture)moveJoystick.GetComponent(typeof(GUITexture))).enabled = false;
        }
        // The joystick's y drives torque and its x drives steering; OnGUI can run several times
        // per frame, and each run writes the same values.
        if (control)
        {
            ((Drive)gameObject.GetComponent(typeof(Drive))).inputTorque = ((Joystick)moveJoystick.GetComponent(typeof(Joystick))).position.y;
            ((Drive)gameObject.GetComponent(typeof(Drive))).inputSteer = ((Joystick)moveJoystick.GetComponent(typeof(Joystick))).position.x;
        }
    }

    public virtual void Main()
    {
    }
}
