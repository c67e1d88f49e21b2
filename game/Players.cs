using System;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The AI racers' names, handed out in turn by getNextName.
/// </summary>
[Serializable]
public class Players {
	
	public Array names;
	public int indexName;
	
	public Players() {
		names = new Array("JACK", "LUCY", "MARCO", "NINA");
	}
	
	public virtual void resetPlayers() {
		indexName = 0;
	}
	
	public virtual string getNextName() {
		string name = (string)names[indexName % names.length];
		indexName++;
		return name;
	}
}
