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
		// GetComponentInParent finds this object's own Animation first, where "p1v2Move" plays,
		// so that clip plays at double speed.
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
