/*
 * Clicking shows the v1 renderer, two UI objects and touch input. Start sets t to a small nonzero
 * value so Update counts up and hides those three objects at 0.1 s. OnClick zeroes t, which stops
 * the count and keeps them shown.
 */
using UnityEngine;

public class ARStart : MonoBehaviour {

	voiceEvolution vE;

	SkinnedMeshRenderer v1Renderer;

	public GameObject ui01;

	public GameObject ui02;

	public GameObject easyTouch;

	float t;

	void Start () {
	
		vE = GameObject.Find("/UI Root/UI/UIVoice/evolution").GetComponent<voiceEvolution>();
		v1Renderer = GameObject.Find ("p1/v1").GetComponent<SkinnedMeshRenderer> ();

		t = 0.01f;
	}
	
	// Update is called once per frame
	void Update () {

		if (t != 0) {
			t += Time.deltaTime;
		}

		if (t >= 0.1f) {
			ui01.SetActive(false);
			ui02.SetActive(false);
			easyTouch.SetActive(false);
		}


	
	}

	void OnClick()
	{
		v1Renderer.enabled = true;
		t = 0;
		ui01.SetActive(true);
		ui02.SetActive(true);
		easyTouch.SetActive(true);
	}


}
