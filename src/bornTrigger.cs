/*
 * When a Player-tagged collider enters this trigger, it sets triON, activates each enemy and door
 * object that is assigned (skipping nulls), then destroys its own game object so it only fires
 * once.
 */
using UnityEngine;

public class bornTrigger : MonoBehaviour {

	public GameObject enemy01,enemy02,enemy03,enemy04,enemy05,door1,door2;
	public bool triON;
	void OnTriggerEnter( Collider obj ){
		if (obj.tag == "Player") 
		{
			triON = true;
			if(enemy01!=null)			enemy01.SetActive(true);
			if(enemy02!=null)			enemy02.SetActive(true);
			if(enemy03!=null)			enemy03.SetActive(true);
			if(enemy04!=null)			enemy04.SetActive(true);
			if(enemy05!=null)			enemy05.SetActive(true);
			if(door1!= null)			door1.SetActive(true);
			if(door2!=null)			door2.SetActive(true);
			
			Destroy(gameObject);
		}
	}

}
