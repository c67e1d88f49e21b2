/*
 * Chooses which of the four input components drives the vehicle, based on typeController.
 * setControl stores the type and enables only the matching component, disabling the other three.
 * activateControl then sets the control flag on that component, so setControl must run first
 * because activateControl reads typeController. The strings "KEYBOARD", "JOYSTICK" and "TOUCH"
 * pick their components, and any other value, null included, picks ControlIA; for example,
 * "GAMEPAD" gives the AI. ControlTouch is not among the required components, so it must already be
 * on the object for either method to work.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Control/Manage")]
[RequireComponent(typeof(ControlIA))]
[RequireComponent(typeof(ControlClavier))]
[RequireComponent(typeof(ControlJoystick))]
public class ControlManage : MonoBehaviour
{
    public string typeController;
    public ControlManage()
    {
    }

    public virtual void Awake()
    {
        ((ControlJoystick)base.GetComponent(typeof(ControlJoystick))).moveJoystick = GameObject.Find("Joystick");
    }

    public virtual void activateControl()
    {
        // Sets only the control flag; whether that component actually runs depends on the enabled
        // state chosen in setControl.
        if (typeController == "KEYBOARD")
        {
            ((ControlClavier)GetComponent(typeof(ControlClavier))).activateControl();
        }
        else
        {
            if (typeController == "JOYSTICK")
            {
                ((ControlJoystick)GetComponent(typeof(ControlJoystick))).activateControl();
            }
            else
            {
                if (typeController == "TOUCH")
                {
                    ((ControlTouch)GetComponent(typeof(ControlTouch))).activateControl();
                }
                else
                {
                    ((ControlIA)GetComponent(typeof(ControlIA))).activateControl();
                }
            }
        }
    }

    public virtual void setControl(string type)
    {
        typeController = type;
        // Disabling a component stops its Update and OnGUI, but it does not clear its control
        // flag.
        if (type == "KEYBOARD")
        {
            ((ControlClavier)GetComponent(typeof(ControlClavier))).enabled = true;
            ((ControlJoystick)GetComponent(typeof(ControlJoystick))).enabled = false;
            ((ControlIA)GetComponent(typeof(ControlIA))).enabled = false;
            ((ControlTouch)GetComponent(typeof(ControlTouch))).enabled = false;
        }
        else
        {
            if (type == "JOYSTICK")
            {
                ((ControlClavier)GetComponent(typeof(ControlClavier))).enabled = false;
                ((ControlJoystick)GetComponent(typeof(ControlJoystick))).enabled = true;
                ((ControlIA)GetComponent(typeof(ControlIA))).enabled = false;
                ((ControlTouch)GetComponent(typeof(ControlTouch))).enabled = false;
            }
            else
            {
                if (type == "TOUCH")
                {
                    ((ControlClavier)GetComponent(typeof(ControlClavier))).enabled = false;
                    ((ControlJoystick)GetComponent(typeof(ControlJoystick))).enabled = false;
                    ((ControlIA)GetComponent(typeof(ControlIA))).enabled = false;
                    ((ControlTouch)GetComponent(typeof(ControlTouch))).enabled = true;
                }
                else
                {
                    ((ControlClavier)GetComponent(typeof(ControlClavier))).enabled = false;
                    ((ControlJoystick)GetComponent(typeof(ControlJoystick))).enabled = false;
                    ((ControlIA)GetComponent(typeof(ControlIA))).enabled = true;
                    ((ControlTouch)GetComponent(typeof(ControlTouch))).enabled = false;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
