/*
 * Drives two child trail effects from sibling components each frame. Trails show only while Drive
 * reports a water surface, and they turn green while ManagerAttack's turbo flag is set.
 */
using UnityEngine;

[System.Serializable]
public class ManagerTrail : MonoBehaviour
{
	public ManagerAttack managerAttack;
	public ImprovedTrail trailLeft;
	public ImprovedTrail trailRight;
	public virtual void Start()
	{
		managerAttack = (ManagerAttack) gameObject.GetComponent("ManagerAttack");
		
		// Children are matched by exact name. If a child is missing, its trail field stays unset
		// and later updates will fail.
		foreach (Transform child in transform)
		{
			if(child.gameObject.name == "Trail - Left"){
				trailLeft = (ImprovedTrail) child.gameObject.GetComponent("ImprovedTrail");
			}
			if(child.gameObject.name == "Trail - Right"){
				trailRight = (ImprovedTrail) child.gameObject.GetComponent("ImprovedTrail");
			}
		}
	}

	public virtual void Update()
	{
		if(((Drive) gameObject.GetComponent(typeof(Drive))).waterSurface)
			activateTrail();
		else
			desactivateTrail();
		
		if(managerAttack.isDeclenchedTurbo)
			changeTrailColor(Color.green);
		else
			changeTrailColor(Color.white);
	}

	public virtual void activateTrail()
	{
		// Alpha toggles visibility without disabling the trail components.
		trailLeft.alpha = 1;
		trailRight.alpha = 1;
	}

	public virtual void desactivateTrail()
	{
		trailLeft.alpha = 0;
		trailRight.alpha = 0;
	}

	public virtual void changeTrailColor(Color c)
	{
		// Only the first colour entry is replaced. The other gradient entries keep their values.
		trailLeft.colors[0] = c;
		trailRight.colors[0] = c;
	}
}
