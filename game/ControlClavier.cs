/*
 * Keyboard driver. Once activateControl sets control, Update copies the Vertical and Horizontal
 * axes into Drive's torque and steer every frame, and the space key launches the held attack as a
 * ManagerAttack coroutine. OnGUI draws the icon for the held attack in the bottom-left corner.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Drive))]
[AddComponentMenu("Control/Clavier")]
public class ControlClavier : MonoBehaviour
{
    public bool control;
    public ManagerAttack managerAttack;
    public int heightbtn;
    public int widthbtn;
    public int paddingmain;

    public ControlClavier()
    {
        heightbtn = 160;
        widthbtn = 160;
        paddingmain = 60;
    }

    public virtual void Awake()
    {
        // These scaled sizes replace the constructor's 160/160/60, which only apply until Awake.
        widthbtn = Utils.adapteWidth(12);
        heightbtn = Utils.adapteWidth(12);
        paddingmain = Utils.adapteWidth(3);
    }

    public virtual void Start()
    {
        managerAttack = (ManagerAttack)gameObject.GetComponent(typeof(ManagerAttack));
    }

    public virtual void Update()
    {
        if (control)
        {
            ((Drive)gameObject.GetComponent(typeof(Drive))).inputTorque = Input.GetAxis("Vertical");
            ((Drive)gameObject.GetComponent(typeof(Drive))).inputSteer = Input.GetAxis("Horizontal");
            // An empty attack string means no attack is held.
            if (managerAttack.attack != string.Empty)
            {
                if (Input.GetKeyDown("space"))
                {
                    StartCoroutine(managerAttack.launchAttack());
                }
            }
        }
    }

    public virtual void activateControl()
    {
        control = true;
    }

    public virtual void OnGUI()
    {
        if (managerAttack.attack != string.Empty)
        {
            // GUI y starts at the top, so Screen.height minus padding and height places the button
            // padding pixels above the bottom edge.
            Rect rectAttack = new Rect(paddingmain, Screen.height - paddingmain - heightbtn, widthbtn, heightbtn);
            if (managerAttack.attack == "attack_turbo")
            {
                // The texture is loaded from Resources on each OnGUI call.
                Texture textureTurbo = (Texture)Resources.Load("btn_turbo");
                GUI.DrawTexture(rectAttack, textureTurbo);
            }
            if (managerAttack.attack == "attack_mine")
            {
                Texture textureMine = (Texture)Resources.Load("btn_mine");
                GUI.DrawTexture(rectAttack, textureMine);
            }
        }
    }

    public virtual void Main()
    {
    }
}
