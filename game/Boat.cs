using System;
using UnityEngine;

[Serializable]
public class Boat {
	
	public int ID;
	/// <summary>
	/// One word: a history line "Name - time" is split on spaces.
	/// </summary>
	public string Name;
	/// <summary>
	/// Resource name of the race boat; with "_model" appended, of the menu preview.
	/// </summary>
	public string ObjectName;
	public int NbPointsToUnlock;
	public Color design;
	
	public Boat(int ID, string Name, string ObjectName, int NbPointsToUnlock, Color design) {
		this.ID = ID;
		this.Name = Name;
		this.ObjectName = ObjectName;
		this.NbPointsToUnlock = NbPointsToUnlock;
		this.design = design;
	}
	
	public virtual int getID() {
		return ID;
	}
	
	public virtual void setDesign(GameObject go) {
		((Renderer)go.GetComponent(typeof(Renderer))).material.color = design;
	}
}
