/*
 * Moves the camera in two eased steps timed by the bossCamera clock. Between timeStart and
 * timeStart2 it lerps to the first pose over 0.4 s. From timeStart2 it lerps to a second pose
 * turned -135 degrees over 0.5 s.
 */
using UnityEngine;

public class bossCamera2 : MonoBehaviour {

	public bossCamera bC;

	public float timeStart;

	public float timeStart2;

	float t;
	float t2;

	void Update ()
	{
		if (bC.t >= timeStart && bC.t <timeStart2) {
			t += Time.deltaTime*2.5f;
			if(t >=1){
				t = 1;
			}
			transform.localPosition = new Vector3(Mathf.Lerp(19f,21.5f,t),Mathf.Lerp(-.15f,3.5f,t),Mathf.Lerp(-27f,-16.5f,t));
			transform.localRotation = Quaternion.identity;
		}

		if (bC.t >= timeStart2) {
			t2 += Time.deltaTime*2f;
			if(t2 >=1){
				t2 = 1;
			}
			transform.localPosition = new Vector3(Mathf.Lerp(21.5f,20.2f,t2),Mathf.Lerp(3.5f,2f,t2),Mathf.Lerp(-16.5f,-23f,t2));
			transform.localRotation = Quaternion.Euler(0f,-135f,0f);
		}

	}
}
