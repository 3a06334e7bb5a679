/*
 * Pulls this object toward the object named p1. Update measures the ground-plane distance,
 * ignoring height, and sets go when it is within SoulDistance. FixedUpdate then pushes the
 * Rigidbody along the unit direction with force SoulSpeed.
 */
using UnityEngine;

public class soulball2 : MonoBehaviour {

	public float SoulDistance = 2.5f;
	public int SoulSpeed = 100;

	GameObject player;
	float dis;
	
	Vector3 dir;
	Vector3 move;
	bool go;
	
	void Start () {
		player = GameObject.Find("p1");
		
	}
	
	void Update () {
		
		dis = Vector2.Distance(new Vector2(player.transform.position.x,player.transform.position.z),new Vector2(transform.position.x,transform.position.z));
		
		if(dis<SoulDistance)
		{
			transform.LookAt(player.transform);
			
			go=true;
		}
		else 
		{
			go = false;
		}


	}
	
	void FixedUpdate()
	{
		if(go)
		{
			dir = (player.transform.position)-(transform.position);
			
			dir.Normalize ();
			
			move = (dir*SoulSpeed);
			
			GetComponent<Rigidbody>().AddForce (move,ForceMode.Force);
		}
	}
}
