/*
 * Whenever the target's local x changes, shifts this object's world x by z times the opposite of
 * that change; for example, with z=2 and x moving from 1 to 3, it moves by -4.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {
	public Transform target;
	private float xTemp;
	public float z;
	
	void Start () {
		xTemp = target.localPosition.x;
	}
	
	void Update () {
		if(target.localPosition.x != xTemp)
		{
			transform.position = new Vector3(transform.position.x + z*(xTemp - target.localPosition.x),transform.position.y,transform.position.z);
			xTemp = target.localPosition.x;
		}	
	}
}
