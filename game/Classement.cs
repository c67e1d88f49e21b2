using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The standings of a race. players keeps the race's order (human first); only the display is
/// sorted.
/// </summary>
[Serializable]
public class Classement {
	
	public Array players;
	
	public Classement(Array players) {
		this.players = players;
	}
	
	/// <summary>
	/// Draws one line per racer, most points first; equal points go by this race's rank.
	/// </summary>
	public virtual void GUIClassementMain() {
		Array classement = new Array();
		foreach (object player in players) classement.Add(player);
		classement.Sort((x, y) => {
			Player a = (Player)x;
			Player b = (Player)y;
			return a.nbPointsTotal != b.nbPointsTotal ? b.nbPointsTotal - a.nbPointsTotal : a.position - b.position;
		});
		for (int i = 0; i < classement.length; i++) {
			Player player = (Player)classement[i];
			GUILayout.Label((i + 1) + ". " + player.getName() + " - " + player.temps + " - " + player.nbPointsTotal + " points", GUI.skin.GetStyle("Label4"));
		}
	}
}
