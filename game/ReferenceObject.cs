/*
 * Exposes a single public GameObject field, objet, for other components to read.
 */
using System;
using UnityEngine;

[Serializable]
public class ReferenceObject : MonoBehaviour {
	
	public GameObject objet;
}
