using System;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The tracks, in championship order. The ID names the history files.
/// </summary>
[Serializable]
public class Circuits {
	
	public Array circuits;
	
	public Circuits() {
		circuits = new Array();
		circuits.Add(new Circuit(1, "Lagoon", "circuit_lagoon", "Lagoon"));
		circuits.Add(new Circuit(2, "Canyon", "circuit_canyon", "Canyon"));
	}
	
	public virtual string[] getCircuitsToArrayString() {
		string[] names = new string[circuits.length];
		for (int i = 0; i < circuits.length; i++) names[i] = ((Circuit)circuits[i]).Name;
		return names;
	}
}
