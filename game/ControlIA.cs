/*
 * AI driver. Steer and torque are set from outside through setInputSteer and setInputTorque, and
 * Update forwards them to Drive only while control is on. Any held attack is launched from Update
 * whether or not control is on.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Control/IA")]
[RequireComponent(typeof(Drive))]
public class ControlIA : MonoBehaviour
{
    public float inputSteer;
    public float inputTorque;
    public bool control;
    public ManagerAttack managerAttack;

    public ControlIA()
    {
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
        control = false;
    }

    public virtual void setInputSteer(float inputsteer)
    {
        inputSteer = inputsteer;
    }

    public virtual void setInputTorque(float inputtorque)
    {
        inputTorque = inputtorque;
    }

    public virtual void blinkDelay()
    {
        StartCoroutine(managerAttack.launchAttack());
    }

    public virtual void Update()
    {
        if (managerAttack.attack != string.Empty)
        {
            // This starts a new launchAttack coroutine on every frame for as long as attack stays
            // non-empty.
            StartCoroutine(managerAttack.launchAttack());
        }
        // When control is off, Drive keeps whatever inputs were last written.
        if (control)
        {
            ((Drive)gameObject.GetComponent(typeof(Drive))).inputTorque = inputTorque;
            ((Drive)gameObject.GetComponent(typeof(Drive))).inputSteer = inputSteer;
        }
    }

    public virtual void Main()
    {
    }
}
