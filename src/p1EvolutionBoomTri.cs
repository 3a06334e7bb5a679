/*
 * While voiceEvolution.evolutionBoomTriON is true, Update requests a sound once, counts half a
 * second and then clears the flag. In that window, each OnTriggerStay call for an enemy-tagged
 * collider takes 2 HP from ai01, ai02, ai03 or boss01, matched by name. Any enemy-tagged collider
 * is pushed away with an impulse of 5 and raises hitRate_son and combo.Combo.
 */
using UnityEngine;

public class p1EvolutionBoomTri : MonoBehaviour 
{
	int damage = 2;
	
	ai01 AI01;
	ai02 AI02;
	ai03 AI03;
	boss01 Boss01;

	Rigidbody objRigibody;
	Vector3 forceDir;


	float t;
	bool soundEffect;


	void Update()
	{
		if (voiceEvolution.evolutionBoomTriON == true)
		{
			t +=Time.deltaTime;
			if(!soundEffect)
			{
				musicControl.mCall = 18;
				soundEffect = true;
			}
		}
		
		if(t >= 0.5f)
		{
			t = 0;
			voiceEvolution.evolutionBoomTriON = false;
			soundEffect = false;
		}
	}



	void OnTriggerStay(Collider obj)
	{
		if((obj.tag =="enemy") && voiceEvolution.evolutionBoomTriON == true)
		{
			if(obj.name =="ai01")
			{
				
				AI01 = obj.GetComponent<ai01>();
				AI01.HP -= damage;
			}
			
			if(obj.name =="ai02")
			{
				AI02 = obj.GetComponent<ai02>();
				AI02.HP -= damage;
			}
			
			if(obj.name =="ai03")
			{
				AI03 = obj.GetComponent<ai03>();
				AI03.HP -= damage;
			}
			
			if(obj.name =="boss01")
			{
				Boss01 = obj.GetComponent<boss01>();
				Boss01.HP -= damage;
			}
						
			objRigibody = obj.GetComponent<Rigidbody>();
			forceDir = obj.transform.position - transform.position;
			forceDir.Normalize();
			objRigibody.GetComponent<Rigidbody>().AddForce(forceDir* 5,ForceMode.Impulse);	
			PlayerPrefs.SetFloat("hitRate_son",PlayerPrefs.GetFloat("hitRate_son")+1);
			//combo//
			combo.Combo ++;
			//combo//
		}
	}
}
