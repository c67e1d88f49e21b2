/*
 * Static helpers for save files under Application.persistentDataPath. WriteFile stores text as
 * Base64 of its UTF-8 bytes and ReadFile undoes that. WriteFileAddNewLine appends plain text
 * without encoding.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;
 
[Serializable]
public class Files {
	public Files () {}
	
	/// <summary>
	/// Built once when the class is first used, from the platform's persistent data folder.
	/// </summary>
	[NonSerialized] public static string fileNamePoints = Application.persistentDataPath + "/Profile.dev";
	[NonSerialized] public static string fileNameChampionship = Application.persistentDataPath + "/Championship.dev";
	[NonSerialized] public static string fileNameOptions = Application.persistentDataPath + "/Options.dev";
	
	public static bool existFile(string fileName){
		var file = new FileInfo(fileName);
		return file != null && file.Exists;
	}
	
	public static void WriteFile(string fileName, string chaine) {
		byte[] bytesToEncode = Encoding.UTF8.GetBytes (chaine);
    	// The whole file is replaced with one Base64 line.
    	chaine = Convert.ToBase64String (bytesToEncode);

		
		var sw = new StreamWriter(fileName, false);
		sw.Write(chaine);
		sw.Flush();
		sw.Close();
	}
	
	public static void WriteFileAddNewLine(string fileName, string chaine) {
		// Opened in append mode and written as raw text, unlike WriteFile.
		var sw = new StreamWriter(fileName, true);
		sw.Write(chaine + "\n");
		sw.Flush();
		sw.Close();
	}
	
	public static string ReadFile(string fileName){
		
		var sr = File.OpenText (fileName);
		
		var line = sr.ReadLine();
		
		var chaine = string.Empty;
		// Reading stops at the end of the file or at the first empty line, whichever comes first.
		while(!string.IsNullOrEmpty(line)){
			chaine += line;
			line = sr.ReadLine();
		}
		
		sr.Close();
		
		
		// Convert.FromBase64String throws a FormatException if the text read is not valid Base64.
		byte[] encodedDataAsBytes = Convert.FromBase64String (chaine);
     	chaine = Encoding.UTF8.GetString (encodedDataAsBytes);
		
		return chaine;
	}
   
}
