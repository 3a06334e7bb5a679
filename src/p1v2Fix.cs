using UnityEngine;

public class p1v2Fix : MonoBehaviour
{
	Animation ani;
	
	void Start()
	{
		ani = GetComponentInParent<Animation>();
	}
	
	void FixedUpdate()
	{
		// Reads the parent's clip state but retimes this object's own Animation, so "p1v2Move"
		// here plays at double speed.
		if (ani.IsPlaying("p1v2Move")) {
			foreach (AnimationState ritem in GetComponent<Animation>()) {
				ritem.speed = 2;
			}
		}
		else
		{
			foreach (AnimationState ritem in GetComponent<Animation>())
			{
				ritem.speed = 1;
			}
		}
	}
}
