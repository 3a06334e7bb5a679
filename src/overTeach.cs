/*
 * A collision with the Player sets callenemy.overTeach, which missionKey treats as mission_0
 * complete.
 */
using UnityEngine;

public class overTeach : MonoBehaviour {

	void OnCollisionEnter (Collision obj) {
		
		if (obj.gameObject.tag == "Player") { 
			callenemy.overTeach=1;
			
		}
		
	} 
}
