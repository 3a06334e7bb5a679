/*
 * After the linked bornTrigger fires, spawns enemies one at a time from two pools and waits for
 * gameControl.key to change between spawns. Pool 1 updates keyTemp, so it takes priority in any
 * frame. Since keyTemp starts at 0, nothing spawns while key is 0. Once both counts reach zero,
 * the doors are deactivated.
 */
using UnityEngine;
using System;

public class monsterEvent_1 : MonoBehaviour {
	public bornTrigger tri;
	public GameObject door1,door2;
	public GameObject enemyType1;			
	public int amount1;
	public float x1,z1;
	public GameObject enemyType2;			
	public int amount2;						
	public float x2,z2;
	int keyTemp;
	public float fixedY=3;

	void Update () {
		if (tri.triON) {

	
			if(enemyType1 != null 
			   && amount1 > 0 && keyTemp != gameControl.key){
				
				Instantiate(enemyType1, new Vector3(x1,fixedY,z1),Quaternion.identity);
				amount1--;
				keyTemp = gameControl.key;
			}
			if(enemyType2 != null 
			   && amount2 > 0 && keyTemp != gameControl.key){
				Instantiate(enemyType2, new Vector3(x2,fixedY,z2),Quaternion.identity);
				amount2--;
				keyTemp = gameControl.key;
			}
		}

		if (amount1 == 0 && amount2 == 0) {
			if(door1!= null)			door1.SetActive(false);
			if(door2!=null)			door2.SetActive(false);
		}
	}
			
		
		
}
