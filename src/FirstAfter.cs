/*
 * Turns on both assigned camera particle objects when clicked.
 */
using UnityEngine;

public class FirstAfter : MonoBehaviour {

	public GameObject camParticle1;
	public GameObject camParticle2;
	void OnClick ()
	{
		camParticle1.SetActive(true);
		camParticle2.SetActive(true);
		
	}
}
