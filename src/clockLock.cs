/*
 * On click, hides up to three assigned objects, skipping any that are unset, and shows them again
 * once `time` seconds of frame time have passed.
 */
using UnityEngine;
  
public class clockLock : MonoBehaviour {
	
	public GameObject Target;
	public GameObject Target2;
	public GameObject Target3;
	private int start;
	public float time=0;
	private float time_;
	
	void Start () {
		
	}
	void OnClick () {
		start = 1;
		if(Target!=null)
		{
			Target.SetActive(false);
		}
		if(Target2!=null)
		{
			Target2.SetActive(false);
		}
		if(Target3!=null)
		{
			Target3.SetActive(false);
		}
	}
	void Update () {
		// start is 1 only between a click and the reveal, so outside that window Update does
		// nothing.
		if(start>=1){
			
			time_ +=Time.deltaTime;
			
			if(time_ >= time)
			{
				if(Target!=null)
				{
					Target.SetActive(true);
				}
				if(Target2!=null)
				{
					Target2.SetActive(true);
				}
				if(Target3!=null)
				{
					Target3.SetActive(true);
				}
				// Resets the lock and its timer, so the next lock lasts `time` seconds too.
				start = 0;
				time_ = 0;
			}
		}
	}
}
