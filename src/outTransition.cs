/*
 * Each frame, activates the transition objects for the Trigger value set by other scripts; values
 * 1 to 4 each pick a set, and other values activate nothing.
 */
using UnityEngine;

public class outTransition : MonoBehaviour {

	public int Trigger;

	public GameObject outTransition01;
	public GameObject outTransitionV01;
	public GameObject outTransition02;
	public GameObject outTransition03;
	public GameObject outTransition04;

	void Update ()
	{
		if (Trigger == 1) {
			outTransition01.SetActive(true);
			outTransitionV01.SetActive(true);
		}

		if (Trigger == 2) {
			outTransition02.SetActive(true);
		}

		if (Trigger == 3) {
			outTransition03.SetActive(true);
		}

		if (Trigger == 4) {
			outTransition04.SetActive(true);
		}


	
	}
}
