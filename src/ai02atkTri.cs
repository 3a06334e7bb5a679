/*
 * Deals ai02 strike damage when the player enters this trigger. It adds attackDamage to
 * gameControl.hurt, knocks the player straight away from leader with an impulse of repelForce,
 * spawns a hit particle and counts the hit in dodgeRate_son.
 */
using UnityEngine;

public class ai02atkTri : MonoBehaviour {
	
	public Transform leader;
	
	public float attackDamage = 20;
	private Rigidbody objRigibody;
	public int repelForce = 10;
	private Vector3 forceDir;
	
	private GameObject atkHitPar;
	
	// Use this for initialization
	void Start () {
		atkHitPar = Resources.Load("DamageHitParticle") as GameObject;
	}
	
	
	void OnTriggerEnter(Collider obj) {
		if(obj.tag == "Player") {
			gameControl.hurt += attackDamage;
			
			objRigibody = obj.GetComponent<Rigidbody>();
			
			forceDir = obj.transform.position - leader.position;
			forceDir.Normalize();
			objRigibody.GetComponent<Rigidbody>().AddForce(forceDir * repelForce, ForceMode.Impulse);
		
			Instantiate(atkHitPar, obj.transform.position, Quaternion.identity);
			
			PlayerPrefs.SetFloat("dodgeRate_son", PlayerPrefs.GetFloat("dodgeRate_son") + 1);
		}
	}
}
