/*
 * At start it queues two iTween moves along z on each of the two cameras: the first by shakeValue1
 * after delay1 and the second by shakeValue2 after delay2, with elastic easing. With the defaults
 * each camera jolts 0.5 forward and then 0.5 back, for a net move of zero.
 */
using UnityEngine;

public class endCameraShake : MonoBehaviour
{
	public GameObject Normal_Camera;
	public GameObject NGUI_Camera;
	
	public float shakeValue1=0.5f;
	public float shakeValue2=-0.5f;
	public float time1=0.25f;
	public float time2=0.5f;
	public float delay1=0.5f;
	public float delay2=0.75f;
	
	void Start ()
	{
		iTween.MoveBy(Normal_Camera, iTween.Hash("z", shakeValue1,"easeType", "easeOutElastic", "loopType", "none", "Time", time1,"delay", delay1));
		iTween.MoveBy(Normal_Camera, iTween.Hash("z", shakeValue2,"easeType", "easeOutElastic", "loopType", "none", "Time", time2,"delay", delay2));
		
		iTween.MoveBy(NGUI_Camera, iTween.Hash("z", shakeValue1,"easeType", "easeOutElastic", "loopType", "none", "Time", time1,"delay", delay1));
		iTween.MoveBy(NGUI_Camera, iTween.Hash("z", shakeValue2,"easeType", "easeOutElastic", "loopType", "none", "Time", time2,"delay", delay2));
	}
}
