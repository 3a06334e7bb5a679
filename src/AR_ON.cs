/*
 * About 0.4 s after Start, shows or hides tip every frame to match the static ARSwitch flag.
 */
using UnityEngine;

public class AR_ON : MonoBehaviour {

	public static bool ARSwitch;

	public GameObject tip;

	float t;

	void Start () {
	
		t = 0.01f;

	}
	
	// Update is called once per frame
	void Update () {

		if (t != 0) {
			t += Time.deltaTime;
		}

		if (t >= 0.4f) {
			if(ARSwitch == false){
				
				tip.SetActive(false);
			}else{
				tip.SetActive(true);
			}
		}
	
	}
}
