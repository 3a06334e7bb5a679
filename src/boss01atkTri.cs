/*
 * Damage trigger for a boss slam. When enabled and touched by a Player-tagged collider, it adds
 * attackDamage to gameControl.hurt, pushes the player with an impulse of repelForce, spawns a hit
 * effect and raises "dodgeRate_son" by one.
 */
using UnityEngine;

public class boss01atkTri : MonoBehaviour {

    public Transform leader;

	public float attackDamage= 10;
    public int repelForce= 30;

    
    private Rigidbody objRigibody;
    private Vector3 forceDir;
    private GameObject atkHitPar;
	void Start () {
        atkHitPar = Resources.Load("DamageHitParticle") as GameObject;
    }


    void OnTriggerEnter(Collider obj)
    {

        //碰到玩家
        if (obj.tag == "Player")
        {
            gameControl.hurt += attackDamage;
            objRigibody = obj.GetComponent<Rigidbody>();
            // The direction runs from the leader's centre to the player, so the push always points
            // away from the boss.
            forceDir = obj.transform.position - leader.position;
            forceDir.Normalize();
            objRigibody.GetComponent<Rigidbody>().AddForce(forceDir * repelForce, ForceMode.Impulse);
            Object.Instantiate(atkHitPar, obj.transform.position, Quaternion.identity);
            //閃躲率紀錄
            PlayerPrefs.SetFloat("dodgeRate_son", PlayerPrefs.GetFloat("dodgeRate_son") + 1);
        }


    }
}
