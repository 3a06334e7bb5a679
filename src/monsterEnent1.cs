/*
 * Spawns enemies as gameControl.key rises. Each FixedUpdate with key at or above intrigueON takes
 * one unit from each pool that still has some, spawning it only in mission_AREarth. It raises
 * intrigueON by one per unit taken, so later units wait for more keys. When both pools reach zero,
 * the intrigue objects are hidden.
 */
using UnityEngine;

public class monsterEnent1 : MonoBehaviour {
	public GameObject intrigue1,intrigue2;
	public int intrigueON;
	public GameObject enemyType1;			
	public int amount1;
	public float x1,z1;
	public GameObject enemyType2;			
	public int amount2;						
	public float x2,z2;
	int temp;
	float t,y=3;
	public GameObject imageTarget;




	void FixedUpdate () {

		if (gameControl.key>=intrigueON)
		{

			if (amount1 >= 1 && enemyType1 != null) 
			{
				if(Application.loadedLevelName=="mission_AREarth")
				   Instantiate(enemyType1, new Vector3(x1,y,z1),Quaternion.identity);

				amount1--;

				intrigueON++;
			}

			if (amount2 >= 1 && enemyType2 != null) 
			{
				if(Application.loadedLevelName=="mission_AREarth")
					Instantiate(enemyType2, new Vector3(x2,y,z2),Quaternion.identity);

				amount2--;
				
				intrigueON++;
			}
		}

		if(amount1==0 && amount2==0)
		{
			if(intrigue1 != null) intrigue1.SetActive(false);
			if(intrigue2 != null) intrigue2.SetActive(false);
		}

	}


}
