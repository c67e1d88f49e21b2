using System;

/// <summary>
/// The game's catalogues: boats, circuits and AI racers.
/// </summary>
[Serializable]
public class Librairies {
	
	public Boats boats;
	public Circuits circuits;
	public Players players;
	
	public Librairies() {
		boats = new Boats();
		circuits = new Circuits();
		players = new Players();
	}
	
	public virtual Boats getBoats() {
		return boats;
	}
	
	public virtual Circuits getCircuits() {
		return circuits;
	}
	
	public virtual Players getPlayers() {
		return players;
	}
}
