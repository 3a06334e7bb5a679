/*
 * Calls Play on the p1v2Idle clip every frame, keeping it the active animation.
 */
using UnityEngine;

public class p1v2Show : MonoBehaviour
{
	private float atkButtonTime;
	private int comboSwitch;

	void Update ()
	{
		this.GetComponent<Animation>().Play("p1v2Idle");			
	}

}
