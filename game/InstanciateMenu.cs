/*
 * Creates a single DataManager from Resources the first time a menu wakes.
 */
using System;
using UnityEngine;
 
[Serializable]
public class InstanciateMenu : MonoBehaviour {
	public virtual void  Awake (){
		if(!GameObject.Find("DataManager"))
		{
		    GameObject dataManager = (GameObject)Instantiate(Resources.Load("DataManager"));
          // Renaming removes the "(Clone)" suffix so later Find calls see it.
          dataManager.name="DataManager";
		}
	}
}
