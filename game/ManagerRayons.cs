/*
 * When the object wakes, finds its direct child named Rayons and keeps it in rayons; if there is
 * no such child, the field is left unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class ManagerRayons : MonoBehaviour {
	
	public GameObject rayons;
	
	public virtual void Awake() {
		Transform root = (Transform)this.GetComponentInChildren(typeof(Transform));
		foreach (Transform child in root)
		{
			if (child.gameObject.name == "Rayons") 
			{
				rayons = child.gameObject;
				break;
			}
		}
	}
	
	public virtual void Update() {
	}
}
