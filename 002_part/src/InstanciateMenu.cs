using System;
using UnityEngine;
 
[Serializable]
public class InstanciateMenu : MonoBehaviour {
	public virtual void  Awake (){
		if(!GameObject.Find("DataManager"))
		{
		    GameObject playerPrefab = (GameObject)Instantiate(Resources.Load("DataManager"));
          // Renaming drops "(Clone)", so the Find check blocks duplicates.
          playerPrefab.name="DataManager";
		}
	}
}
