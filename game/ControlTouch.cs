/*
 * On-screen button driver. OnGUI draws left, right, accelerate and reverse buttons plus the held
 * attack's button, sized in Awake. While control is on, each touch is converted to GUI coordinates
 * and tested against every button. A resting touch sets Drive's torque or steer to ±1, lifting the
 * finger sets it back to 0, and a resting touch on the attack button launches the attack.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Control/Touch")]
[RequireComponent(typeof(Drive))]
public class ControlTouch : MonoBehaviour
{
    public bool control;
    public int heightbtn;
    public int widthbtn;
    public int spacebtn;
    public int paddingmain;
    public ManagerAttack managerAttack;

    public ControlTouch()
    {
        heightbtn = 120;
        widthbtn = 120;
        spacebtn = 15;
        paddingmain = 60;
    }

    public virtual void Awake()
    {
        // These scaled values replace the constructor defaults, which only apply until Awake.
        widthbtn = Utils.adapteWidth(12);
        heightbtn = Utils.adapteWidth(12);
        paddingmain = Utils.adapteWidth(3);
        spacebtn = Utils.adapteWidth(1);
    }

    public virtual void Start()
    {
        managerAttack = (ManagerAttack)gameObject.GetComponent(typeof(ManagerAttack));
    }

    public virtual void OnGUI()
    {
        // Layout on a 1920×1080 screen with the constructor's sizes (padding 60, button 120,
        // spacing 15): left at x 60 and right at x 195, on the bottom-left. The button at x 1740
        // sits in the bottom-right corner and the one at x 1605 sits to its left, all at y 900;
        // the attack button sits above left, at y 765.
        Rect rectLeft = new Rect(paddingmain, Screen.height - paddingmain - heightbtn, widthbtn, heightbtn);
        Rect rectRight = new Rect(paddingmain + widthbtn + spacebtn, Screen.height - paddingmain - heightbtn, widthbtn, heightbtn);
        Rect rectUp = new Rect(Screen.width - paddingmain - widthbtn, Screen.height - paddingmain - heightbtn, widthbtn, heightbtn);
        Rect rectBottom = new Rect(Screen.width - paddingmain - widthbtn * 2 - spacebtn, Screen.height - paddingmain - heightbtn, widthbtn, heightbtn);
        Rect rectAttack = new Rect(paddingmain, Screen.height - paddingmain - heightbtn * 2 - spacebtn, widthbtn, heightbtn);
        // All six textures are loaded from Resources on each OnGUI call.
        Texture textureLeft = (Texture)Resources.Load("btn_left");
        Texture textureRight = (Texture)Resources.Load("btn_right");
        Texture textureUp = (Texture)Resources.Load("btn_up");
        Texture textureBottom = (Texture)Resources.Load("btn_bottom");
        Texture textureTurbo = (Texture)Resources.Load("btn_turbo");
        Texture textureMine = (Texture)Resources.Load("btn_mine");
        // The buttons are drawn even while control is off; only the touch handling below depends
        // on it.
        GUI.DrawTexture(rectLeft, textureLeft);
        GUI.DrawTexture(rectRight, textureRight);
        GUI.DrawTexture(rectUp, textureUp);
        GUI.DrawTexture(rectBottom, textureBottom);
        if (managerAttack.attack != string.Empty)
        {
            if (managerAttack.attack == "attack_turbo")
            {
                GUI.DrawTexture(rectAttack, textureTurbo);
            }
            if (managerAttack.attack == "attack_mine")
            {
                GUI.DrawTexture(rectAttack, textureMine);
            }
        }
        if (control)
        {
            int i;
            for (i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                Vector2 point = touch.position;
                // Flips the touch's bottom-up y to GUI's top-down y so it matches the rects.
                point.y = Screen.height - point.y;
                if (rectUp.Contains(point))
                {
                    // Began and Moved do not change input, so a finger sliding onto a button
                    // registers only once it rests. Only Ended resets the value, so a Canceled
                    // touch leaves it set.
                    if (touch.phase == TouchPhase.Stationary)
                    {
                        ((Drive)gameObject.GetComponent(typeof(Drive))).inputTorque = 1;
                    }
                    if (touch.phase == TouchPhase.Ended)
                    {
                        ((Drive)gameObject.GetComponent(typeof(Drive))).inputTorque = 0;
                    }
                }
                // When two touches hit opposite buttons, the one processed later in the loop wins.
                if (rectBottom.Contains(point))
                {
                    if (touch.phase == TouchPhase.Stationary)
                    {
                        ((Drive)gameObject.GetComponent(typeof(Drive))).inputTorque = -1;
                    }
                    if (touch.phase == TouchPhase.Ended)
                    {
                        ((Drive)gameObject.GetComponent(typeof(Drive))).inputTorque = 0;
                    }
                }
                if (rectRight.Contains(point))
                {
                    if (touch.phase == TouchPhase.Stationary)
                    {
                        ((Drive)gameObject.GetComponent(typeof(Drive))).inputSteer = 1;
                    }
                    if (touch.phase == TouchPhase.Ended)
                    {
                        ((Drive)gameObject.GetComponent(typeof(Drive))).inputSteer = 0;
                    }
                }
                if (rectLeft.Contains(point))
                {
                    if (touch.phase == TouchPhase.Stationary)
                    {
                        ((Drive)gameObject.GetComponent(typeof(Drive))).inputSteer = -1;
                    }
                    if (touch.phase == TouchPhase.Ended)
                    {
                        ((Drive)gameObject.GetComponent(typeof(Drive))).inputSteer = 0;
                    }
                }
                if (rectAttack.Contains(point))
                {
                    if (touch.phase == TouchPhase.Stationary)
                    {
                        StartCoroutine(managerAttack.launchAttack());
                    }
                }
            }
        }
    }

    public virtual void activateControl()
    {
        control = true;
    }

    public virtual void Main()
    {
    }
}
