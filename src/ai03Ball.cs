/*
 * A projectile flies toward the spot where p1 stood when it spawned and stays at height 1.5. On
 * hitting scenery or the player it bursts into an "enemy/ai03BallBoom" effect and is destroyed; a
 * player hit also adds its damage to gameControl.hurt.
 */
using UnityEngine;

public class ai03Ball : MonoBehaviour {

		public float attackDamage;						//攻擊力
    private p1Control playerControl;
    private GameObject hitParticle;

    private Rigidbody objRigibody;
    private Vector3 forceDir;
    void Start () {
		
        playerControl = GameObject.Find("p1").GetComponent<p1Control>();
        // The aim is taken once, so the ball keeps its first heading even if the player moves.
        forceDir = playerControl.gameObject.transform.position - transform.position;
        forceDir.Normalize();
    }

    void FixedUpdate()
    {
        Vector3 lockedPos = new Vector3(transform.position.x, 1.5f, transform.position.z);
        transform.position = lockedPos;
        // A unit impulse is added on every physics step, so the ball keeps speeding up until it
        // hits something.
        this.GetComponent<Rigidbody>().AddForce(forceDir, ForceMode.Impulse);
    	
    }

    void OnTriggerEnter(Collider obj) {

        //碰牆消失
        if (obj.tag == "SceneObjects")
        {
            Object.Instantiate(Resources.Load("enemy/ai03BallBoom"), transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }

        //碰到玩家扣有關資訊
        if (obj.name == "p1")
        {
            Object.Instantiate(Resources.Load("enemy/ai03BallBoom"), transform.position, Quaternion.identity);
            Destroy(this.gameObject);
            gameControl.hurt += attackDamage;
            //閃躲率紀錄
            PlayerPrefs.SetFloat("dodgeRate_son", PlayerPrefs.GetFloat("dodgeRate_son") + 1);
        }
    
    }
}
