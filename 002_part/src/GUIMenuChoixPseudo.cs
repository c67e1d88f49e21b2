using UnityEngine;

[System.Serializable]
public class GUIMenuChoixPseudo : MonoBehaviour {
	public override void Main() {
	}
}
