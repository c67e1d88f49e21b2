/*
 * Has no members; it only marks the object it is attached to.
 */
using System;
using UnityEngine;
 
[Serializable]
public class Historique : MonoBehaviour {
	
}
