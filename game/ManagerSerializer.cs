/*
 * Saves and loads the championship state and the menu options as JSON text files through Files,
 * and appends race results to per-circuit history files. Each record is written as an array of
 * single-key objects rather than as one object, so readers fetch fields by position. loadOptions
 * depends on the order that saveOptions writes. An empty file counts as no save, which is how
 * deleteSaveChampionship clears one.
 */
using System;
using UnityEngine;

[Serializable]
public class ManagerSerializer {
	
	public static bool isEmptyChampionship() {
		// True when the file is missing or holds an empty string, as it does after
		// deleteSaveChampionship.
		return (!Files.existFile(Files.fileNameChampionship)) || Files.ReadFile(Files.fileNameChampionship) == string.Empty;
	}
	
	public static json getChampionship() {
		string content = Files.ReadFile(Files.fileNameChampionship);
		return json.fromString(content);
	}
	
	public static void saveChampionship() {
		int choice_boat = GUIMain.courses.choixBoatPlayer;
		// The game's own values, which a resumed championship also holds: the level 1-based, laps
		// and AI count as values, not the menus' indexes.
		int choice_level = GUIMain.courses.level;
		int choice_nbTours = GUIMain.courses.nbTours;
		int choice_nbIA = GUIMain.courses.nbIA;
		int currentCourse = GUIMain.courses.currentCourse;
		// Gets one entry per ranked player, each an array holding ID_Boat, name and nbPointsTotal
		// objects in that order.
		json classementPlayers = json._array();
		UnityScript.Lang.Array players = GUIMain.MenuClassement.classement.players;
		Player player = null;
		Boat boat = null;
		for (int index = 0; index < players.length; index++) {
			player = (Player)players[index];
			boat = player.boatClass;
			json playerarray = json._array();
			// Numbers are cast to double because the json node stores every number as a double.
			playerarray._push(json._object()._set("ID_Boat", (double)boat.getID()));
			playerarray._push(json._object()._set("name", player.name));
			playerarray._push(json._object()._set("nbPointsTotal", (double)player.nbPointsTotal));
			classementPlayers._push(json._object()._set("player", playerarray));
		}
		// The order of this array, from indexboat through Classement, is the position layout a
		// loader must follow.
		json championshiparray = json._array();
		championshiparray._push(json._object()._set("indexboat", (double)choice_boat));
		championshiparray._push(json._object()._set("level", (double)choice_level));
		championshiparray._push(json._object()._set("nbtours", (double)choice_nbTours));
		championshiparray._push(json._object()._set("nbIA", (double)choice_nbIA));
		championshiparray._push(json._object()._set("currentCourse", (double)currentCourse));
		championshiparray._push(json._object()._set("Classement", classementPlayers));
		json result = json._object()._set("championship", championshiparray);
		string content = result.stringify();
		Files.WriteFile(Files.fileNameChampionship, content);
	}
	
	public static void deleteSaveChampionship() {
		// Writes an empty string instead of deleting the file, so isEmptyChampionship then reports
		// no save.
		Files.WriteFile(Files.fileNameChampionship, string.Empty);
	}
	
	public static bool isEmptyOptions() {
		return (!Files.existFile(Files.fileNameOptions)) || Files.ReadFile(Files.fileNameOptions) == string.Empty;
	}
	
	public static void saveOptions() {
		json optionsArray = json._array();
		optionsArray._push(json._object()._set("SoundVolume", (double)GUIMain.MenuOptions.SoundVolume));
		optionsArray._push(json._object()._set("playerControl", GUIMain.MenuOptions.playerControl));
		optionsArray._push(json._object()._set("playerControlIndex", (double)GUIMain.MenuOptions.playerControlIndex));
		optionsArray._push(json._object()._set("qualityIndex", (double)GUIMain.MenuOptions.qualityIndex));
		json result = json._object()._set("options", optionsArray);
		string content = result.stringify();
		Files.WriteFile(Files.fileNameOptions, content);
	}
	
	public static void loadOptions() {
		string content = Files.ReadFile(Files.fileNameOptions);
		json result = json.fromString(content);
		// Reads positions 0 to 3 in the order saveOptions writes them. With a different order, the
		// key lookup on the wrong object logs an error and yields a default value.
		GUIMain.MenuOptions.SoundVolume = (float)result.getArray("options").getObject(0).getNumber("SoundVolume");
		GUIMain.MenuOptions.playerControl = result.getArray("options").getObject(1).getString("playerControl");
		GUIMain.MenuOptions.playerControlIndex = (int)result.getArray("options").getObject(2).getNumber("playerControlIndex");
		GUIMain.MenuOptions.qualityIndex = (int)result.getArray("options").getObject(3).getNumber("qualityIndex");	
		GUIMain.MenuOptions.appliesChoices();
	}
	
	public static void saveScore(int id_circuit, string timeCourse, string boatName, int nbTours) {
		// Keeps one history file per circuit and lap count, e.g. circuit 3 with 5 laps appends a
		// line to History_3_5.dev.
		string file = UnityEngine.Application.persistentDataPath + "/History_" + id_circuit + "_" + nbTours + ".dev";
		string data = boatName + " - " + timeCourse;
		Debug.Log("Save score : " + file + "(" + data + ")");	
		Files.WriteFileAddNewLine(file, data);
	}
}
