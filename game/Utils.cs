using System;
using UnityEngine;

[Serializable]
public class Utils {
	
	public static int adapteWidth(int defaut) {
		// A percentage of the screen width, rounded down like GUIMain.adapteWidth.
		return Screen.width * defaut / 100;
	}
}
