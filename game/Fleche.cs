/*
 * Keeps an arrow above the player pointing toward the current target node. It looks up the player
 * and its Calculator once in Start, then updates every frame.
 */
using System;
using UnityEngine;
 
[Serializable]
public class Fleche : MonoBehaviour {
	
	public GameObject player;
	public Calculator c;
	
	
	public virtual void  Start (){
		player = GameObject.Find("PLAYER");
		c = (Calculator) player.GetComponent(typeof(Calculator));
	}
	
	public virtual void  Update (){
		// Skips the frame while there is no player or no current node.
		if(player==null || c.getCurrentNode() ==null)
			return;
		
		// move to position
		transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 0.8f, player.transform.position.z);	
		
		// orient towards target
		var t = c.getCurrentNode();
		var target = t.position;
		transform.LookAt(target);
		// keep rotating object always on z with bank effect
		var rotation = transform.rotation;
		// Zeroing the x and z parts of the quaternion leaves only a turn around the vertical axis.
		// The arrow therefore stays level instead of tilting toward targets above or below it.
		rotation.x=0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z=0;
		transform.rotation = rotation;
	}
}
