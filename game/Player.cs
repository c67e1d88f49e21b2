using System;
using UnityEngine;

/// <summary>
/// A racer. The human one is named PLAYER.
/// </summary>
[Serializable]
public class Player {
	
	public string name;
	public Boat boatClass;
	public int nbPointsTotal;
	public bool isArrived;
	/// <summary>
	/// Finishing rank from 1, 0 while racing.
	/// </summary>
	public int position;
	public string temps = string.Empty;
	public GameObject gameObjectBoat;
	
	public Player(string name, Boat boatClass, int nbPointsTotal) {
		this.name = name;
		this.boatClass = boatClass;
		this.nbPointsTotal = nbPointsTotal;
	}
	
	public virtual string getName() {
		return name;
	}
	
	public virtual void setGameObjectBoat(GameObject go) {
		gameObjectBoat = go;
	}
	
	public virtual GameObject getGameObjectBoat() {
		return gameObjectBoat;
	}
	
	/// <summary>
	/// Ranks 1 to 4 give 10, 6, 4 and 2 points; the human's also go to the profile's points file.
	/// </summary>
	public virtual void addPointFromPosition(int rank) {
		int[] pointsByRank = {10, 6, 4, 2};
		int points = (rank >= 1 && rank <= pointsByRank.Length) ? pointsByRank[rank - 1] : 0;
		nbPointsTotal += points;
		if (name == "PLAYER") {
			int profile = UnityScript.Lang.UnityBuiltins.parseInt(Files.ReadFile(Files.fileNamePoints));
			Files.WriteFile(Files.fileNamePoints, (profile + points).ToString());
		}
	}
}
