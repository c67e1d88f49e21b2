/*
 * Chase camera that, in each LateUpdate, places itself behind the CameraSources target at one of
 * three distances, easing its yaw and height toward the target's. nextCamera cycles through the
 * distances. Running in LateUpdate lets it read the target's pose after that frame's movement.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CameraSources))]
[AddComponentMenu("Camera/Smooth Follow")]
public class CameraFollow : MonoBehaviour
{
    public float height;
    public float heightDamping;
    public float rotationDamping;
    public float[] distanceTab;
    public int currentPosition;

    public CameraFollow()
    {
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
        distanceTab = new float[] { 12f, 15f, 18f };
    }

    public virtual void LateUpdate()
    {
        Transform target = ((CameraSources)gameObject.GetComponent(typeof(CameraSources))).target;
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Damping times deltaTime is the fraction of the gap closed this frame, so 3 × 0.02 = 0.06
        // of the remaining angle; LerpAngle takes the short way across 0/360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        Quaternion quaternion = Quaternion.Euler(0f, currentRotationAngle, 0f);
        transform.position = target.position;
        // The camera starts at the target and steps back along the eased yaw only; the rotation
        // has no pitch, so the offset is horizontal.
        transform.position = transform.position - quaternion * Vector3.forward * distanceTab[currentPosition];
        Vector3 position = transform.position;
        // The eased height replaces y after the offset, so the camera's height lags while its
        // horizontal distance stays fixed.
        position.y = currentHeight;
        transform.position = position;
        transform.LookAt(target);
    }

    public virtual void nextCamera()
    {
        currentPosition++;
        // Wraps the index so that it cycles 0, 1, 2, 0.
        if (currentPosition == distanceTab.Length)
        {
            currentPosition = 0;
        }
    }

    public virtual void Main()
    {
    }
}
