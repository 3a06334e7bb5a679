/*
 * On a camera, each left press spawns the clickEffect prefab at the cursor as the camera's child,
 * at most once per quarter second.
 */
using UnityEngine;

public class clickEffect : MonoBehaviour {
	
	private GameObject clickParticle;
	private GameObject clickParticleTemp;
	private Camera gameCamera;
	private Vector3 mousePosition;
	/// <summary>
	/// World distance from the camera used for the cursor point.
	/// </summary>
	float positionZ=10;
	float coolDown;
	
	void Start () {
		clickParticle = Resources.Load("clickEffect") as GameObject;
		gameCamera=GetComponent<Camera>();
	}
	
	void Update () {
		mousePosition=gameCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,positionZ));
		if(Input.GetMouseButtonDown(0)&&coolDown<=0)
		{
			clickParticleTemp = Instantiate (clickParticle, mousePosition, Quaternion.identity) as GameObject;
			clickParticleTemp.transform.parent=transform;
			// Update counts this down, so at 60 fps the next spawn waits about 15 frames.
			coolDown=0.25f;
		}
		if(coolDown>0)
		{
			coolDown-=Time.deltaTime;
		}
	}
}
