using System;

[Serializable]
public class Course {
	
	public Circuit circuit;
	
	public Course(Circuit circuit) {
		this.circuit = circuit;
	}
	
	public virtual Circuit getCircuit() {
		return circuit;
	}
}
