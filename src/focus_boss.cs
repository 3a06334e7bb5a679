/*
 * Turns this object every frame to face the assigned target transform.
 */
using UnityEngine;

public class focus_boss : MonoBehaviour {

    public Transform target;
  
	void Start () {
	
	}

	void Update () {
        transform.LookAt(target);
	}
}
