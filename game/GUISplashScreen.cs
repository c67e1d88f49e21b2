/*
 * Loads the Menu scene as soon as any finger touches the screen.
 */
using System;
using UnityEngine;

[Serializable]
public class GUISplashScreen : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Application.LoadLevel("Menu");
		}
	}
}
