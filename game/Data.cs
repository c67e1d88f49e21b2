/*
 * On Awake, adds a free-mode or race data component to Main, chosen by GUIMain.typePartie.
 */
using System;
using UnityEngine;

[Serializable]
public class Data : MonoBehaviour
{
	public virtual void Awake()
	{
		if (GUIMain.typePartie == TypePartie.FreeMode)
		{
			GameObject.Find("Main").AddComponent(typeof(DataFreeMode));
		}
		else
		{
			GameObject.Find("Main").AddComponent(typeof(DataPartie));
		}
	}
}
