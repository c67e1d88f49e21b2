/*
 * Switches the camera between free look-around and follow mode, which are sibling components on
 * the same object. While rotation is allowed, a second touch inside a vertical band turns on
 * look-around and disables follow. Any touch count other than two turns follow back on, and when
 * rotation is not allowed follow is forced on.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CameraFollow))]
[AddComponentMenu("Camera/Sources")]
[RequireComponent(typeof(CameraLookAround))]
public class CameraSources : MonoBehaviour
{
    public Transform target;
    public bool isActivateRotation;
    public bool isPossibleToRotate;

    public CameraSources()
    {
        isPossibleToRotate = true;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (isPossibleToRotate)
        {
            if (Input.touchCount == 2)
            {
                Touch touch = Input.GetTouch(1);
                // Touch y starts at the bottom of the screen, so the band runs from 270 px above
                // the bottom to 100 px below the top.
                if (touch.position.y > 270f)
                {
                    if (touch.position.y < (Screen.height - 100))
                    {
                        isActivateRotation = true;
                    }
                }
            }
            else
            {
                // With exactly two touches but the second one outside the band, the previous mode
                // is kept, because only this branch clears the flag.
                isActivateRotation = false;
            }
            ((CameraLookAround)gameObject.GetComponent(typeof(CameraLookAround))).enabled = isActivateRotation;
            ((CameraFollow)gameObject.GetComponent(typeof(CameraFollow))).enabled = !isActivateRotation;
        }
        else
        {
            ((CameraLookAround)gameObject.GetComponent(typeof(CameraLookAround))).enabled = false;
            ((CameraFollow)gameObject.GetComponent(typeof(CameraFollow))).enabled = true;
        }
    }

    public virtual void Main()
    {
    }
}
