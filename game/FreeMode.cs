using System;
using UnityEngine;

/// <summary>
/// Free mode: one circuit and one boat, no race.
/// </summary>
[Serializable]
public class FreeMode {
	
	public ManagerPartie managerPartie;
	public Circuit circuit;
	public Boat boat;
	
	public FreeMode(ManagerPartie managerPartie) {
		this.managerPartie = managerPartie;
	}
	
	public virtual void AddCircuitByIndex(int index) {
		circuit = (Circuit)managerPartie.getLibrairies().getCircuits().circuits[index];
	}
	
	public virtual void setIndexBoatPlayer(int index) {
		boat = (Boat)managerPartie.getLibrairies().getBoats().getBoats()[index];
	}
	
	public virtual string Launch() {
		return circuit.Scene;
	}
	
	public virtual GameObject instantiateBoat(Vector3 position, Quaternion rotation) {
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(boat.ObjectName), position, rotation);
		boat.setDesign(go);
		return go;
	}
}
