/*
 * Clicking spawns the Click prefab from Resources where the main camera maps the mouse.
 */
using UnityEngine;

public class click : MonoBehaviour {

	private GameObject clickParticle;

	void Start () {
		clickParticle = Resources.Load("Click") as GameObject;
	}
	
	void OnClick ()
	{
			Instantiate (clickParticle, Camera.main.ScreenToWorldPoint(Input.mousePosition), transform.rotation);
	}
}
