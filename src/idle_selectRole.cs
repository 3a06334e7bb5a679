/*
 * Every frame, sets every animation state on this object to play at aniSpeed.
 */
using UnityEngine;

public class idle_selectRole : MonoBehaviour {

	public float aniSpeed = 0.3f;
	void Update(){
		
		foreach (AnimationState state in this.GetComponent<Animation>()) {
			
			state.speed = aniSpeed;
			
		}
	}
}
