/*
 * Eases this camera toward one of two fixed poses, chosen by role (0 or 1), using t as the blend
 * factor. t advances by frame time only once it is at least 0.1, and it stops at 1. At 1, the
 * reached pose becomes the start of the next blend.
 */
using UnityEngine;

public class SelectRole : MonoBehaviour {

	public int role;
	public float t ;
	Vector3 camerPoision = new Vector3(0.1f,2.2f,-23.4f);
	float rotationX =28;
	float rotationY =39;
	void Start ()
	{
		role = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(t>=0.1f)
		{
			t+=Time.deltaTime;
			if(t>=1)
			{
				t = 1;
			}
		}
		if(role == 0 )
		{
			transform.position = new Vector3(Mathf.Lerp(camerPoision.x,0.1f,t),Mathf.Lerp(camerPoision.y,2.2f,t),Mathf.Lerp(camerPoision.z,-23.4f,t));
			transform.rotation = Quaternion.Euler(new Vector3(Mathf.Lerp(rotationX,28,t),Mathf.Lerp(rotationY,39,t),0));
			if(t>=1)
			{
				camerPoision = transform.position;
				rotationX = 28;
				rotationY = 39;
			}
		}
		if(role == 1 )
		{
			transform.position = new Vector3(Mathf.Lerp(camerPoision.x,0.7f,t),Mathf.Lerp(camerPoision.y,2.2f,t),Mathf.Lerp(camerPoision.z,-14.5f,t));
			transform.rotation = Quaternion.Euler(new Vector3(Mathf.Lerp(rotationX,28,t),Mathf.Lerp(rotationY,146,t),0));
			if(t>=1)
			{
				camerPoision = transform.position;
				rotationX = 28;
				rotationY = 146;
			}
		}
		// Out-of-range roles wrap (above 1 becomes 0, below 0 becomes 1) after the pose update, so
		// the wrapped role is used on the next frame.
		if(role > 1)
		{
			role = 0;
		}
		else if(role < 0)
		{
			role = 1;
		}
		



	}
}
