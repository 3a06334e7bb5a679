/*
 * When a Player-tagged collider enters, enables the TalkSensor, shows npcBox and hides touch
 * input. While they are unset, Update looks up the TalkSensor and the cloned boss HP UI, and it
 * hides the HP UI once found.
 */
using UnityEngine;

public class StartTrigger : MonoBehaviour {

	public TalkSensor talkSensor;

	public GameObject npcBox;

	public GameObject easyTouch;

	public GameObject bossOpening;

	public GameObject boss01HPUI;



	public UIPlayTween npc01;
	
	public UIPlayTween npc02;

	void Update ()
	{
		
		if (talkSensor == null) {

			talkSensor = GameObject.Find("UI Root/TalkBox").GetComponent<TalkSensor>();

		}

		if (boss01HPUI == null) {
			boss01HPUI = GameObject.Find("/UI Root/boss01UI(Clone)");
			if (boss01HPUI != null)
				boss01HPUI.SetActive(false);
		}


	
	}


	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "Player") {

			talkSensor.isEnble = true;
			npcBox.SetActive(true);
			easyTouch.SetActive(false);

		}
	}


}
