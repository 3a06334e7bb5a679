/*
 * Destroys its own GameObject destroyTime seconds after Start.
 */
using UnityEngine;

public class destory_this : MonoBehaviour {

	public float destroyTime=5;
	
	void Start () 
	{
		Destroy(gameObject,destroyTime);
	}
	
}
