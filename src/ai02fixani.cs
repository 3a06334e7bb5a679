/*
 * Drives animation on a separate body: each frame it applies aniSpeed to all clips, then plays
 * walk for a102fixAni 1 or attack for 2.
 */
using UnityEngine;

public class ai02fixani : MonoBehaviour {
	
	public int a102fixAni;
	
	public float aniSpeed;
	
	void Update(){
		
		foreach (AnimationState state in GetComponent<Animation>()){
			state.speed = aniSpeed;
		}
		
		
		
		
		if(a102fixAni == 1) {
			GetComponent<Animation>().Play("a102Walk");
		}
		
		if(a102fixAni == 2) {
			GetComponent<Animation>().Play("a102Attack");
		}
	}
}
