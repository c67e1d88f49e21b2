/*
 * Loads the scene named Scene after waiting duration seconds, 5 unless changed, starting the wait
 * as soon as the object starts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TimedSceneLoader : MonoBehaviour {
	
	public string Scene;
	public int duration;

	public TimedSceneLoader() {
		duration = 5;
	}
	
	public virtual void Start() {
		StartCoroutine("LoadScene");
	}
	
	public virtual IEnumerator LoadScene() {
		yield return new WaitForSeconds(duration);
		Application.LoadLevel(Scene);
	}
}
