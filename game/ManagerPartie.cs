using System;

/// <summary>
/// Holds the game's catalogues, the profile's points and the current game.
/// </summary>
[Serializable]
public class ManagerPartie {
	
	public Librairies librairies;
	public int nbPointsPlayer;
	public IPartie partie;
	
	public ManagerPartie() {
		librairies = new Librairies();
		loadNbPointsPlayer();
	}
	
	public virtual Librairies getLibrairies() {
		return librairies;
	}
	
	public virtual int getNbPointsPlayer() {
		return nbPointsPlayer;
	}
	
	/// <summary>
	/// Reads the points from the profile file, which GUIMain creates with "0" when it is missing.
	/// </summary>
	public virtual void loadNbPointsPlayer() {
		nbPointsPlayer = UnityScript.Lang.UnityBuiltins.parseInt(Files.ReadFile(Files.fileNamePoints));
	}
	
	public virtual void setPartie(IPartie p) {
		partie = p;
	}
}
