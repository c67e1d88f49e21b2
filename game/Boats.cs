using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The boats: the first one is free, the others unlock at rising points.
/// </summary>
[Serializable]
public class Boats {
	
	public Array boats;
	
	public Boats() {
		boats = new Array();
		boats.Add(new Boat(1, "Shark", "BoatShark", 0, new Color(0.5f, 0.6f, 0.7f)));
		boats.Add(new Boat(2, "Dolphin", "BoatDolphin", 100, new Color(0.1f, 0.4f, 0.9f)));
		boats.Add(new Boat(3, "Marlin", "BoatMarlin", 300, new Color(0.9f, 0.2f, 0.1f)));
	}
	
	public virtual Array getBoats() {
		return boats;
	}
}
