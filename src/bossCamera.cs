/*
 * Runs the boss intro and ending as a timeline on t. Start caches scene objects, hides the boss HP
 * UI and fires transition 2. Update advances t, and narrow time windows move the camera, start the
 * opening animation and fire particles, music cues and shakes. At 18.6 s control returns to the
 * player and the fight starts. While boss01.isEnding is set, t counts down through the ending cues
 * and then loads Loading.
 */
using UnityEngine;

public class bossCamera : MonoBehaviour {

	cameraControl cControl;
	outTransition outTri;

	/// <summary>
	/// Timeline clock in seconds, read by bossCamera2; negative values belong to the ending.
	/// </summary>
	public float t;
	bool tSwitch;

	public GameObject bcT;

	public GameObject door;

	public GameObject boss01Fight;
	
	bool sonundOFF=false;

	public boss01Opening b01Op;

	GameObject ui;

	GameObject p1UI;

	GameObject easyTouch;

	GameObject boss01HPUI;

	public GameObject particle01;
	public GameObject particle02;
	public GameObject particle03;
	public GameObject particle04;
	public GameObject particle07;
	public GameObject particle05;
	public GameObject particle06;
	public GameObject particle12;
	public GameObject particle08;
	public GameObject particle09;
	public GameObject particle10;
	public GameObject particle11;

	musicControl mC;

	GameObject player;

	public GameObject boss01_ending;

	public float endTime;

	public GameObject bossDialogue;

	public GameObject particle13;

	/// <summary>
	/// While true, freezes the clock and stops the opening animation every frame.
	/// </summary>
	public bool stop;

	void Start () {

		cControl = GameObject.Find("/Main Camera").GetComponent<cameraControl>();
		outTri = GameObject.Find("/UI Root/outTransition").GetComponent<outTransition>();
		b01Op=GameObject.Find("/stageEvent/Monster/boss01_opening").GetComponent<boss01Opening>();
		ui = GameObject.Find("/UI Root/UI");
		p1UI = GameObject.Find("/UI Root/p1Button");
		easyTouch = GameObject.Find("/EasyTouch");
		boss01HPUI = GameObject.Find("/UI Root/boss01UI(Clone)");
		boss01HPUI.SetActive(false);

		mC = GameObject.Find("/UI Root").GetComponent<musicControl>();

		player =GameObject.Find("/p1");

		outTri.Trigger = 2;
		tSwitch = true;

	}
	
	void Update ()
	{

		if (stop) {
			b01Op.GetComponent<Animation>().Stop();
		}

		if (tSwitch == true && stop == false) {
			t += Time.deltaTime;
		}

		if (t >= 1 && t<2) {
			cControl.target = GameObject.Find("/stageEvent/bossCameraT");
			transform.position = new Vector3(0,100,0);
			door.SetActive(true);
			ui.SetActive(false);
			p1UI.SetActive(false);
			easyTouch.SetActive(false);
			player.SetActive(false);
		}

		if (t >= 2 && t < 3) {
			b01Op.play = 1;
		}

		// Each cue jumps t just past its window so it fires once; at t=3.51 the music cue is set
		// and t becomes 3.521.
		if (t > 3.5f && t < 3.52f) {

			musicControl.mCall = 27;
			t = 3.521f;
		}

		if (t > 5.8f && t < 5.9f) {
			
			particle01.SetActive(true);
			musicControl.mCall = 23;
			t = 5.91f;
		}

		if (t > 9.1f && t < 9.2f) {
			
			particle02.SetActive(true);
			musicControl.mCall = 24;
			t = 9.21f;
		}

		if (t > 13.3f && t < 13.4f) {
			
			particle03.SetActive(true);
			musicControl.mCall = 26;
			t = 13.41f;
		}

		if (t > 13.7f && t < 13.8f){
			
			particle04.SetActive(true);
			musicControl.mCall = 26;
			t = 13.81f;
		}

		if (t > 14.1f && t < 14.2f){
			
			particle07.SetActive(true);
			musicControl.mCall = 26;
			t = 14.21f;
		}

		if (t > 10.2f && t < 10.3f) {
			
			particle05.SetActive(true);
			particle06.SetActive(true);
			musicControl.mCall = 25;
			t = 10.31f;
		}

		if (t > 10.4f && t < 10.5f) {
			
			particle12.SetActive(true);

		}

		if (t > 14.6f && t < 14.7f) {
			
			particle08.SetActive(true);
			musicControl.mCall = 26;
			t = 14.71f;
		}

		if (t > 15 && t < 15.1f) {
			
			particle09.SetActive(true);
			musicControl.mCall = 26;
			t = 15.11f;
		}

		if (t > 16.2f && t < 16.3f) {
			
			particle10.SetActive(true);
			musicControl.mCall = 22;
			t = 16.31f;
		}

		if (t > 16.6f && t < 16.7f) {
			
			particle11.SetActive(true);
			musicControl.mCall = 22;
			t = 16.71f;
		}

		// The 9.1 cue leaves t at 9.21, inside this window, so this shake starts in the same
		// frame.
		if (t >= 9.2f && t <9.3f) {
			cameraControl.shakeHit =4;
		}

		// 10.31 is where the cue at 10.2 leaves t.
		if (t >= 10.2f && t <=10.31f) {
			cameraControl.shakeHit =1;
		}

		if (t >= 13.2f && t <13.3f) {
			cameraControl.shakeHit =2;
		}

		if (t >= 14 && t <14.1f) {
			cameraControl.shakeHit =2;
		}

		if (t >= 14.8f && t <14.81f) {
			cameraControl.shakeHit =2;
		}

		if (t >= 15.45f && t <15.47f) {
			cameraControl.shakeHit =2;
		}

		if (t >= 16f && t <16.1f) {
			cameraControl.shakeHit =1;
		}

		if (t >= 17.5f && t <18.5f) {
			outTri.Trigger = 3;
		}

		// Resetting t and clearing tSwitch makes the intro run once; t then stays 0 until the
		// ending starts.
		if (t >= 18.6f) {
			tSwitch = false;

			t = 0;
			Destroy(b01Op.gameObject);
			ui.SetActive(true);
			p1UI.SetActive(true);
			easyTouch.SetActive(true);
			player.SetActive(true);
			boss01Fight.SetActive(true);
			boss01HPUI.SetActive(true);
			cControl.target = GameObject.Find("/p1");
		}

		// t falls below 0 from here, and each frame re-hides the player, HP UI and inputs and
		// zeroes the combo.
		if (boss01.isEnding) {
			t -= Time.deltaTime;
			outTri.Trigger = 4;
			cControl.target = GameObject.Find("/stageEvent/bossCameraT2");
			player.SetActive(false);
			boss01HPUI.SetActive(false);
			ui.SetActive(false);
			p1UI.SetActive(false);
			easyTouch.SetActive(false);
			combo.Combo = 0;
			
			// Swaps the BGM once; jumping to -0.2 leaves the window.
			if (t < 0 && t > -0.19f) {
				mC.BGM1 = Resources.Load("bgm/mission3End") as AudioClip;
				mC.bgm.clip = mC.BGM1;
				t = -0.2f;
			}
			
			if(t <= -1){
				boss01_ending.SetActive(true);
			}

			// Fires once the same way, leaving t at -8.01.
			if(t <= -7.9f && t > -8){
				particle13.SetActive(true);
				musicControl.mCall = 24;
				t = -8.01f;
			}

			// The thresholds hang off endTime on the falling t: with an endTime of -12, the
			// dialogue appears at -6, transition 1 runs from -10, and the scene loads at -12.
			if(t <= endTime+6){
				bossDialogue.SetActive(true);
			}

			if(t <= endTime + 2){
				outTri.Trigger = 1;
			}

			// Clears boss01.isEnding so the countdown stops, frees memory and passes the target
			// scene name through PlayerPrefs.
			if (t <= endTime) {
				
				
				boss01.isEnding = false;
				
				System.GC.Collect ();
				Resources.UnloadUnusedAssets ();
				
				PlayerPrefs.SetString ("Scenes", "ending");
				Application.LoadLevel ("Loading");
			}
		}

	}
}
