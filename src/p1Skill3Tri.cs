/*
 * Deals skill 3 damage from a trigger that must sit on p1Control's object or below it. On each
 * OnTriggerStay call while p1Control.skill3TriON is true, it hits an enemy-tagged collider, or a
 * Player-tagged one not named p1. Each hit adds 1 sp to p1, spawns a hit particle (through Photon
 * in the networking scene), requests a sound, shakes the camera and raises combo.Combo.
 */
using UnityEngine;

public class p1Skill3Tri : MonoBehaviour 
{
	
	ai01 AI01;
	ai02 AI02;
	ai03 AI03;
	boss01 Boss01;

	p1Control p1control;
	GameObject atkHitPar;
	
	void Start()
	{
		p1control = GetComponentInParent<p1Control>();
		//combo//
		if(Application.loadedLevelName != "mission_NetworkingGame")
		{
			atkHitPar = Resources.Load("DamageHitParticle") as GameObject;
		}
		else
		{
			atkHitPar = Resources.Load("DamageHitParticleNet") as GameObject;
		}
		//combo//

	}
	
	
	void OnTriggerStay(Collider obj)
	{
		if(obj.tag == "enemy" || (obj.name != "p1" && obj.tag == "Player"))
		{
			if(p1Control.skill3TriON)
			{

					// Targets named ai01, ai02, ai03 or boss01 lose p1_atk × p1_s3_atk HP, so
					// values of 10 and 1.5 take 15.
					if(obj.name =="ai01")
					{
						AI01 = obj.GetComponent<ai01>();
						AI01.HP -= PlayerPrefs.GetFloat("p1_atk")  * PlayerPrefs.GetFloat("p1_s3_atk");
						
					}
					
					if(obj.name =="ai02")
					{
						AI02 = obj.GetComponent<ai02>();
						AI02.HP -= PlayerPrefs.GetFloat("p1_atk") * PlayerPrefs.GetFloat("p1_s3_atk");
					}
					
					if(obj.name =="ai03")
					{
						AI03 = obj.GetComponent<ai03>();
						AI03.HP -= PlayerPrefs.GetFloat("p1_atk") * PlayerPrefs.GetFloat("p1_s3_atk");
					}
					
					if(obj.name =="boss01")
					{
						Boss01 = obj.GetComponent<boss01>();
						Boss01.HP -= PlayerPrefs.GetFloat("p1_atk") * PlayerPrefs.GetFloat("p1_s3_atk");
					}
														
					
				// In the networking scene, three quarters of that amount (11.25 in the example) is
				// added to networkingHurt for every hit.
				if(Application.loadedLevelName == "mission_NetworkingGame")
				{
					PlayerNetWorking.networkingHurt += PlayerPrefs.GetFloat("p1_atk")  * PlayerPrefs.GetFloat("p1_s3_atk") * 0.75f;
				}

				p1control.sp ++;
				
					if(Application.loadedLevelName != "mission_NetworkingGame")
							{
								Instantiate(atkHitPar,obj.transform.position,Quaternion.identity);
							}
							else
							{
								PhotonNetwork.Instantiate(atkHitPar.name,obj.transform.position,Quaternion.identity,0);
							}

					musicControl.mCall = 3;
					cameraControl.shakeHit = 2;

					//combo//
					combo.Combo ++;
					//combo//
					
				
			}
		}
	}
}
