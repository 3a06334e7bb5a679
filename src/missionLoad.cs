/*
 * A trigger zone that moves a mission on to its next scene when a Player-tagged collider enters
 * it. Entering sets p1Control.teachLock, starts the outTransition effect, and starts a timer.
 * After `time` seconds, it frees memory, chooses the follow-up scene from the current one, and
 * loads it through Loading.
 */
using UnityEngine;
using System;

public class missionLoad : MonoBehaviour 
{	
	public float time=1;
	private float time_;
	private bool start;
	private GameObject player;
	private outTransition outTr;
	
	void OnTriggerEnter (Collider obj)
	{   
		if(obj.tag == "Player")
		{
			p1Control.teachLock = true;
			start = true;
			outTr.Trigger = 1;
		}
	}
	
	void Update () {
		
		// Looked up by path under UI Root on each frame until found, then kept.
		if(outTr==null)
		outTr = GameObject.Find("UI Root/outTransition").GetComponent<outTransition>();
		
		if(start)
		{
			time_ += Time.deltaTime;
			if(time_ >=time)
			{
				GC.Collect();
				Resources.UnloadUnusedAssets();
				if(Application.loadedLevelName == "mission_1")
				{
					PlayerPrefs.SetString("Scenes","mission_1_2");
				}
				else if(Application.loadedLevelName == "mission_1_2")
				{
					PlayerPrefs.SetString("Scenes","mission_1_4");
				}
				
				else if(Application.loadedLevelName == "mission_2")
				{
					PlayerPrefs.SetString("Scenes","mission_2_2");
				}
				else if(Application.loadedLevelName == "mission_2_2")
				{
					PlayerPrefs.SetString("Scenes","mission_2_3");
				}
				// In a scene not listed above, Scenes keeps its previous value.
				Application.LoadLevel("Loading");
			}
		}
	}
}
