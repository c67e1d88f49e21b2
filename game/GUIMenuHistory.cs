/*
 * Shows the best four saved times for the current circuit and lap count. Each frame it reads the
 * current race from GUIMain on the DataManager object. When historyIsGenerate is cleared, it
 * rebuilds the list once from a file specific to that circuit and lap count under persistent data.
 * The rebuilt list is sorted by time, fastest first.
 */
using UnityEngine;
using System.IO;
[System.Serializable]
public class GUIMenuHistory : View {
	
	public string name = "GUIMenuHistory";
	public UnityScript.Lang.Array history;
	public bool historyIsGenerate = true;
	public static System.Action openGUIMenuBackMainHandler;
	public Courses courses;
	public Course course;
	public int id_circuit;
	public int nbTours;
	
	public virtual void render(){
		// The circuit ID and lap count are refreshed every frame before any rebuild, so the file
		// that is read matches the current course.
		GUIMain menu = GameObject.Find("DataManager").GetComponent(typeof(GUIMain)) as GUIMain;
		courses = menu.getCourses ();
		course = courses.courses [courses.currentCourse] as Course;
		id_circuit = course.getCircuit().ID;
		nbTours = courses.nbTours;
		// Reloading happens only when code outside this class sets the flag to false; the flag is
		// then set back, so the file is read once.
		if (historyIsGenerate == false) {
			generateGUIHistory();
			historyIsGenerate = true;
		}
		
		GUI.skin = Resources.Load ("GUISkinMenu", typeof(GUISkin)) as GUISkin;
		
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), GUI.skin.GetStyle ("Menu"));
			GUILayout.Label ("HISTORY");
			if (history.length == 0) {
				GUILayout.Label ("No score for this circuit.", GUI.skin.GetStyle ("Label4"));
			}else{
				// Caps the list at four lines; with seven entries, only the first four sorted ones
				// show.
				int maxLength = history.length<=4 ? history.length : 4;
				for (int i = 0; i < maxLength; i++) {
					GUILayout.Label (""+(i+1)+". "+history[i], GUI.skin.GetStyle ("Label4"));
			}
		}
		GUILayout.BeginHorizontal ();
			if (GUILayout.Button ("BACK", GUI.skin.GetStyle ("BtnBlack"))) {
				openGUIMenuBackMainHandler();
			}
		GUILayout.EndHorizontal ();
	GUILayout.EndArea ();
	}
	
	public virtual void generateGUIHistory(){
		history = new UnityScript.Lang.Array();
		// With circuit 2 and 3 laps, this gives History_2_3.dev in the persistent data folder.
		string pathfileHistory = Application.persistentDataPath +"/History_"+ id_circuit +"_"+ nbTours +".dev";
		if (Files.existFile(pathfileHistory)) {
			StreamReader reader = File.OpenText(pathfileHistory);
			string line = reader.ReadLine();
			// Reads until the end of the file or the first empty line; any lines after a blank one
			// are ignored.
			for(int i = 0; string.IsNullOrEmpty(line) == false; i++) {
				history.Add(line);
				line = reader.ReadLine();
			}
			reader.Close();
		}
		// Sorts in ascending order of time, so the fastest run comes first.
		history.Sort((x, y) => compareTwoTime((string)x, (string)y));
	}
	
	/// <summary>
	/// Compares two history lines by their third space-separated field, a time made of three
	/// dot-separated numbers, and returns -1, 0 or 1. For "a b 1.05.20" against "a b 1.04.90", the
	/// minutes tie and 5 &gt; 4, so the result is 1.
	/// </summary>
	public virtual int compareTwoTime(string st1, string st2){
		string[] splitString = st1.Split(new char[]{' '});
		string time = splitString[2];
		string[] splitString1 = st2.Split(new char[]{' '});
		string time1 = splitString1[2];
		
		string[] x = time.Split(new char[]{'.'});
		int xminutes = UnityScript.Lang.UnityBuiltins.parseInt(x[0]);
		int xseconds = UnityScript.Lang.UnityBuiltins.parseInt(x[1]);
		int xcentiemes = UnityScript.Lang.UnityBuiltins.parseInt(x[2]);
		
		string[] y = time1.Split(new char[]{'.'});
		int yminutes = UnityScript.Lang.UnityBuiltins.parseInt(y[0]);
		int yseconds = UnityScript.Lang.UnityBuiltins.parseInt(y[1]);
		int ycentiemes = UnityScript.Lang.UnityBuiltins.parseInt(y[2]);
		// The nested ternary compares field by field: the first unequal field decides the result,
		// and equal times return 0.
		return ((xminutes >= yminutes) ? ((xminutes <= yminutes) ? ((xseconds >= yseconds) ? ((xseconds <= yseconds) ? ((xcentiemes >= ycentiemes) ? ((xcentiemes <= ycentiemes) ? (0) : (1)) : (-1)) : (1)) : (-1)) : (1)) : (-1));
}
}
