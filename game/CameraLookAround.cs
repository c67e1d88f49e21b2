using System;
using UnityEngine;

/// <summary>
/// Turns the camera around CameraSources.target by the second finger's horizontal movement.
/// CameraSources enables it only while that finger rests in its band.
/// </summary>
[Serializable]
public class CameraLookAround : MonoBehaviour
{
    public float speed;

    public CameraLookAround()
    {
        speed = 0.5f;
    }

    public virtual void LateUpdate()
    {
        Transform target = ((CameraSources)gameObject.GetComponent(typeof(CameraSources))).target;
        if (target == null || Input.touchCount != 2)
            return;
        // Degrees per pixel moved: with speed 0.5, a 20-pixel move turns the camera 10 degrees.
        transform.RotateAround(target.position, Vector3.up, Input.GetTouch(1).deltaPosition.x * speed);
        transform.LookAt(target);
    }
}
