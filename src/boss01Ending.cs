using UnityEngine;

public class boss01Ending : MonoBehaviour {

	public float aniSpeed;

	public Light directionalLight;

	
	// Update is called once per frame
	void Update ()
	{
		// Speed is applied to every clip each frame, so changes to aniSpeed take effect at once.
		foreach (AnimationState state in GetComponent<Animation>()) {
			state.speed = aniSpeed;
		}


		// Light intensity is forced to 0.8 every frame while this ending object is active.
		directionalLight.intensity = .8f;

	}
}
