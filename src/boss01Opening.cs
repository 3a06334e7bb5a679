/*
 * Applies aniSpeed to every animation state each frame. Setting play to 1 starts boss01Opening
 * once and moves play to 2, after which boss01Idle plays once the opening has finished.
 */
using UnityEngine;

public class boss01Opening : MonoBehaviour {
	
	public float aniSpeed;

	public int play;

	void Start () {

		GetComponent<Animation>().Stop();

	}
	
	// Update is called once per frame
	void Update () {

		foreach (AnimationState state in GetComponent<Animation>()) {
			state.speed = aniSpeed;
		}

		if(play == 1){
			play = 2;
			GetComponent<Animation>().Play ("boss01Opening");
		}

		if (play == 2 &&
		    GetComponent<Animation> ().IsPlaying ("boss01Opening") == false) {
			GetComponent<Animation> ().Play ("boss01Idle");
		}
	
	}
}
