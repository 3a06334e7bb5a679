/*
 * After a click and `time` seconds, frees memory and, through the Loading scene, goes from opening
 * to home or from ending to menu. In any other scene the timer runs out but nothing is loaded.
 */
using UnityEngine;
using System;

public class levelload : MonoBehaviour 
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
				if(Application.loadedLevelName == "opening")
				{
					
					PlayerPrefs.SetString("Scenes","home");
					Application.LoadLevel("Loading");
				}
				else if(Application.loadedLevelName == "ending")
				{
					PlayerPrefs.SetString("Scenes","menu");
					Application.LoadLevel("Loading");
				}
			}
		}
	}
}
