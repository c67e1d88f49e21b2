using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// A single race (one course) or a championship (one course per circuit). The human racer is
/// always players[0].
/// </summary>
[Serializable]
public class Courses : IPartie {
	
	public int choixBoatPlayer;
	public int level;
	public int nbTours;
	public int nbIA;
	public Array players;
	public Array courses = new Array();
	public int currentCourse;
	public int positionPlayer;
	/// <summary>
	/// Grid slot i gives an index in players.
	/// </summary>
	public Array positionStart;
	
	public virtual IPartie getPartie() {
		return this;
	}
	
	public virtual string Launch() {
		return ((Course)courses[currentCourse]).getCircuit().Scene;
	}
	
	public virtual void addCourse(Course c) {
		courses.Add(c);
	}
	
	public virtual void addAllCourses(ManagerPartie managerPartie) {
		foreach (Circuit circuit in managerPartie.getLibrairies().getCircuits().circuits) addCourse(new Course(circuit));
	}
	
	public virtual void setChoixBoatPlayer(int b) {
		choixBoatPlayer = b;
	}
	
	public virtual void addPlayers(Players p) {
		addPlayers(p, new Boats().getBoats());
	}
	
	/// <summary>
	/// A fresh field: the human on the chosen boat, then nbIA AI racers cycling through the boats.
	/// </summary>
	public virtual void addPlayers(Players p, Array boats) {
		players = new Array();
		players.Add(new Player("PLAYER", (Boat)boats[choixBoatPlayer], 0));
		for (int i = 0; i < nbIA; i++) players.Add(new Player(p.getNextName(), (Boat)boats[i % boats.length], 0));
		positionPlayer = 0;
		positionStartInitialisation();
	}
	
	/// <summary>
	/// Appends one saved racer, on the boat with that ID.
	/// </summary>
	public virtual void addPlayers(int ID_Boat, string name, int nbPointsTotal, Players p, Array boats) {
		if (players == null) players = new Array();
		Boat boatClass = (Boat)boats[0];
		foreach (Boat boat in boats) if (boat.getID() == ID_Boat) boatClass = boat;
		players.Add(new Player(name, boatClass, nbPointsTotal));
	}
	
	public virtual void positionStartInitialisation() {
		positionStart = new Array();
		for (int i = 0; i < players.length; i++) positionStart.Add(i);
	}
	
	public virtual bool HasNext() {
		return currentCourse < courses.length - 1;
	}
	
	/// <summary>
	/// Moves to the next course and clears the racers' race state; their points are kept.
	/// </summary>
	public virtual void NextCourse() {
		currentCourse++;
		foreach (Player player in players) {
			player.isArrived = false;
			player.position = 0;
			player.temps = string.Empty;
		}
	}
	
	public virtual bool isChampionship() {
		return courses.length > 1;
	}
	
	public virtual void setCurrentCourse(int c) {
		currentCourse = c;
	}
	
	public virtual Array getPlayers() {
		return players;
	}
	
	public virtual GameObject getPlayerHumain() {
		return ((Player)players[positionPlayer]).getGameObjectBoat();
	}
	
	public virtual Array getPlayersIA() {
		Array playersIA = new Array();
		for (int i = 0; i < players.length; i++) if (i != positionPlayer) playersIA.Add(players[i]);
		return playersIA;
	}
	
	public virtual int getNbTours() {
		return nbTours;
	}
	
	public virtual bool getCurrentCourseIsFinish() {
		if (players == null || players.length == 0) return false;
		foreach (Player player in players) if (!player.isArrived) return false;
		return true;
	}
	
	public virtual int getPositionPlayerFinish() {
		return ((Player)players[positionPlayer]).position;
	}
	
	public virtual Classement generateClassementMain() {
		return new Classement(players);
	}
	
	public virtual GameObject instantiateBoat(Boat boat, Vector3 position, Quaternion rotation) {
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(boat.ObjectName), position, rotation);
		boat.setDesign(go);
		return go;
	}
}
