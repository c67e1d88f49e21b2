using System;

[Serializable]
public class Circuit {
	
	public int ID;
	public string Name;
	/// <summary>
	/// Resource name of the track's picture in the track picker.
	/// </summary>
	public string TexturePresent;
	/// <summary>
	/// Name of the race scene that Launch returns.
	/// </summary>
	public string Scene;
	
	public Circuit(int ID, string Name, string TexturePresent, string Scene) {
		this.ID = ID;
		this.Name = Name;
		this.TexturePresent = TexturePresent;
		this.Scene = Scene;
	}
}
