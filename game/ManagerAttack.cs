/*
 * Runs a boat's power-ups: a trigger stores a turbo or mine pick-up in attack, launchAttack spends
 * it, and hitting a mine stalls the boat. The timed effects run as coroutines. They raise or zero
 * engineForce on the Drive component and later restore it from engineForceSave. The isDeclenched
 * flag blocks a second launch while one is running, and isMined blocks a second hit. msgAttack
 * feeds the on-screen label that OnGUI draws while it is non-empty.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ManagerAttack : MonoBehaviour {
	
	/// <summary>
	/// Holds the held pick-up as its tag; empty means a new pick-up can be collected.
	/// </summary>
	public string attack;
	public bool isDeclenched;
	public bool isDeclenchedTurbo;
	public bool isMined;
	
	public string msgAttack;
	
	public virtual void Start() {
		if (name == "PLAYER") msgAttack = string.Empty;
	}
	
	public virtual void OnGUI() {
		if (msgAttack != string.Empty) {
			Rect position = new Rect(adapteWidth(400), Screen.height / 2 + adapteHeight(20), Screen.width - adapteWidth(800), 65);
			GUI.skin = (GUISkin)Resources.Load("GUISkinMenu", typeof(GUISkin));
			GUI.Label(position, msgAttack, GUI.skin.GetStyle("LabelMsgGame"));
		}
	}
	
	public virtual IEnumerator launchAttack() {
		if (!isMined) {
			// Turbo adds 10000 to the saved engine force for 4 seconds; attack is cleared first so
			// the same pick-up cannot be spent twice.
			if (attack == "attack_turbo" && !isDeclenched) {
				isDeclenched = true;
				isDeclenchedTurbo = true;
				attack = string.Empty;
				((Drive)this.gameObject.GetComponent(typeof(Drive))).engineForce = ((Drive)this.gameObject.GetComponent(typeof(Drive))).engineForceSave + 10000;
				yield return new WaitForSeconds(4);
				((Drive)this.gameObject.GetComponent(typeof(Drive))).engineForce = ((Drive)this.gameObject.GetComponent(typeof(Drive))).engineForceSave;
				isDeclenched = false;
				isDeclenchedTurbo = false;
			}
			
			if (attack == "attack_mine" && !isDeclenched) {
				isDeclenched = true;
				attack = string.Empty;
				// Drops the mine 11 units behind the boat at a fixed height and stamps it with
				// this boat's name for the hit check.
				Vector3 posRot = this.transform.forward * -11 + this.transform.position;
				posRot.y = -0.8f;
				GameObject mine = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Mine"), posRot, Quaternion.identity);
				((NamePoseur)mine.GetComponent(typeof(NamePoseur))).namePlayer = name;				
				isDeclenched = false;
			}	
		}
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider col) {		
		if (attack == string.Empty) {
			if (col.gameObject.tag == "attack_turbo" || col.gameObject.tag == "attack_mine") {
				attack = col.gameObject.tag;				
				// The pick-up object is deactivated for 3 seconds, so it cannot be collected again
				// in that time.
				col.gameObject.active = false;
				yield return new WaitForSeconds(3);
				col.gameObject.active = true;
			}
		}

		if (col.gameObject.tag == "Mine" && !isMined) {
			isMined = true;
			string poseur = ((NamePoseur)col.GetComponent(typeof(NamePoseur))).namePlayer;
			// A message is only set when a mine laid by PLAYER hits another boat; it clears when
			// the 3-second stall ends.
			if (poseur == "PLAYER" && name != "PLAYER") msgAttack = "YOU EXPLODED " + name;
			UnityEngine.Object.Destroy(col.gameObject);
			UnityEngine.Object.Instantiate(Resources.Load("Explosion"), this.transform.position, this.transform.rotation);
			((Drive)this.gameObject.GetComponent(typeof(Drive))).engineForce = 0;
			yield return new WaitForSeconds(3);
			msgAttack = string.Empty;
			((Drive)this.gameObject.GetComponent(typeof(Drive))).engineForce = ((Drive)this.gameObject.GetComponent(typeof(Drive))).engineForceSave;
			isMined = false;
		}
	}
	
	public virtual int adapteWidth(int defaut) {
		// Multiplies before dividing so integer division loses less, e.g. 400 on a 1920-wide
		// screen gives 768000 / 1280 = 600.
		return defaut * Screen.width / 1280;
	}
	
	public virtual int adapteHeight(int defaut) {
		return defaut * Screen.height / 800;
	}
}
