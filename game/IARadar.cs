/*
 * Steers an AI vehicle toward the most open direction. Each frame it raycasts along nine fixed yaw
 * angles, keeps the longest hit, and passes the matching steer value and a torque sign to the
 * ControlIA component.
 */
using UnityEngine;

[System.Serializable]
public class IARadar : MonoBehaviour
{
	private int bestIndex;
	/// <summary>
	/// Angles and Steer are parallel tables, so the index of the best ray picks its steer value
	/// (for example, angle 20 gives 0.7).
	/// </summary>
	private int[] Angles = new int[9] { -35, -20, -10, -5, 0, 5, 10, 20, 35 };
	private float[] Steer = new float[9] { -1, -0.7f, -0.5f, -0.2f, 0, 0.2f, 0.5f, 0.7f, 1 };
	private float distance;
	public virtual void Update()
	{
		searchBestIndex();
		
		// If no ray hits anything, distance stays 0 and torque is -1.
		if(distance < 20) 
			((ControlIA) gameObject.GetComponent(typeof(ControlIA))).setInputTorque(-1);
		else 
			((ControlIA) gameObject.GetComponent(typeof(ControlIA))).setInputTorque(1);
		
		
		((ControlIA) gameObject.GetComponent(typeof(ControlIA))).setInputSteer(Steer[bestIndex]);
	}

	public virtual void searchBestIndex()
	{
		RaycastHit hit;
		float dist = 0;
		int index = 0;
		foreach (int i in Angles)
		{
			Quaternion angle = Quaternion.AngleAxis(i, Vector3.up);
			Vector3 point = angle * Vector3.forward;
			Vector3 ray = transform.TransformDirection(point);
			if (Physics.Raycast(transform.position, ray, out hit))
			{
				// The strict comparison keeps the earliest angle on ties. If nothing hits,
				// bestIndex keeps last frame's value.
				if (dist < hit.distance){
					dist = hit.distance;
					bestIndex = index;
				}
				Debug.DrawLine(transform.position, hit.point, Color.red);
			}
			index += 1;
		}
		
		distance = dist;
		
	}

}
