/*
 * After a click, waits `time` seconds, frees memory, stores a destination in the "Scenes"
 * preference based on the current scene (home to menu, mission_AREarth to home,
 * mission_NetworkingGame to mission_Networking), then loads the Loading scene, which opens that
 * destination.
 */
using UnityEngine;
using System;

public class Back : MonoBehaviour 
{	
	public float time;
	private float time_;
	private bool start;
	
	void OnClick () {   
		start = true;
	}
	
	void Update () {
		if(start)
		{
			time_ += Time.deltaTime;
			if(time_ >=time)
			{
				GC.Collect();
				Resources.UnloadUnusedAssets();
				if(Application.loadedLevelName == "home")
				{
					PlayerPrefs.SetString("Scenes","menu");
				}
				else if(Application.loadedLevelName == "mission_AREarth")
				{
					PlayerPrefs.SetString("Scenes","home");
				}
				else if(Application.loadedLevelName == "mission_NetworkingGame")
				{
					PlayerPrefs.SetString("Scenes","mission_Networking");
				}
				else if(Application.loadedLevelName != "home" && Application.loadedLevelName != "mission_NetworkingGame")
				{
					PlayerPrefs.SetString("Scenes","clearing");
				}
				Application.LoadLevel("Loading");
			}
		}
	}
}
