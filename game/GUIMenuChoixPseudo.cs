/*
 * Declares a serializable MonoBehaviour whose Main method does nothing.
 */
using UnityEngine;

[System.Serializable]
public class GUIMenuChoixPseudo : MonoBehaviour {
	public virtual void Main() {
	}
}
