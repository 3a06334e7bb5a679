/*
 * On click, subtracts 30 from the saved mp. After `time` seconds, it frees memory and loads
 * mission_AREarth through the Loading scene.
 */
using UnityEngine;
using System;

public class homeToMissionAR : MonoBehaviour {
	public float time;
	private float time_;
	private bool start;
	
	void OnClick () {   
		start = true;
		PlayerPrefs.SetInt("mp",PlayerPrefs.GetInt("mp") - 30);
	}
	
	void Update () {
		if(start)
		{
			time_ += Time.deltaTime;
			if(time_ >=time)
			{
				GC.Collect();
				Resources.UnloadUnusedAssets();
				PlayerPrefs.SetString("Scenes","mission_AREarth");
				Application.LoadLevel("Loading");
			}
		}
	}
}
