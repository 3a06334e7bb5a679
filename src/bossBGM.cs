/*
 * When a Player-tagged collider enters, swaps the UI Root music source's clip for the boss track
 * loaded in Start.
 */
using UnityEngine;

public class bossBGM : MonoBehaviour 
{
	GameObject UIRoot;
	AudioSource bgm;
	
	AudioClip BossBGM;
	
	void Start () {
		UIRoot = GameObject.Find("UI Root");
		bgm = UIRoot.GetComponent<AudioSource>();
		
		BossBGM = Resources.Load("bgm/missionBoss") as AudioClip;
	}
	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag=="Player")
		{
			bgm.GetComponent<AudioSource> ().clip = BossBGM;
		}
	}
}
