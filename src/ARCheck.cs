/*
 * Gates the game start behind a check button, which is white and clickable only while the particle
 * renderer is enabled and gray and disabled otherwise. Clicking shows the stage, destroys the
 * particle object and starts a timer. After timeToStart seconds the timer activates the UI,
 * player, controls and stage event, then deactivates mySelf.
 */
using UnityEngine;

public class ARCheck : MonoBehaviour {

	public UISprite checkButton;
	public BoxCollider2D checkButtonCollider;
	public Renderer particleCheck;

	public GameObject mySelf;
	public GameObject player;
	public GameObject stage;
	public GameObject ui;
	public GameObject gameControlTemp;
	public GameObject p1button;
	public GameObject easytouch;
	public GameObject stageEvent;

	public float timeToStart;
	bool start;

	float t;

	void OnClick()
	{
		start = true;
		stage.SetActive(true);

		Destroy (particleCheck.gameObject);


	}

	void Update ()
	{
		// Skipped after OnClick has destroyed the particle object.
		if (particleCheck != null) {

			if(particleCheck.enabled){
				checkButton.color = Color.white;
				checkButtonCollider.enabled = true;
			}else{
				checkButton.color = Color.gray;
				checkButtonCollider.enabled = false;
			}
		}




		if (start == true) {
			t += Time.deltaTime;
			if(t >= timeToStart){
				t =0;
				start = false;
				ui.SetActive(true);
				p1button.SetActive(true);
				player.SetActive(true);
				gameControlTemp.SetActive(true);
				easytouch.SetActive(true);
				stageEvent.SetActive(true);
				mySelf.SetActive(false);
			}
		}


		
	}
}
