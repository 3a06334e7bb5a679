/*
 * Each frame keeps its own x and y angles and sets z to the negative of centerRotation's z.
 */
using UnityEngine;

public class rotationFix : MonoBehaviour {
	public GameObject centerRotation;
	void Update () {
		
		transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, -centerRotation.transform.eulerAngles.z);
	
	}
}
