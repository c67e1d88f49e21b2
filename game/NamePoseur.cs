/*
 * Holds the name of whoever laid a mine, read when a boat hits it.
 */
using System;
using UnityEngine;

[Serializable]
public class NamePoseur : MonoBehaviour {
	
	public string namePlayer;
}
