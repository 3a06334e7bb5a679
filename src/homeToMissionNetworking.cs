/*
 * On click, writes mp back with its own value, leaving it unchanged. After `time` seconds, it
 * frees memory and loads mission_Networking through the Loading scene.
 */
using UnityEngine;
using System;

public class homeToMissionNetworking : MonoBehaviour {
	public float time;
	private float time_;
	private bool start;
	
	void OnClick () {   
		start = true;
		PlayerPrefs.SetInt("mp",PlayerPrefs.GetInt("mp"));
	}
	
	void Update () {
		if(start)
		{
			time_ += Time.deltaTime;
			if(time_ >=time)
			{
				GC.Collect();
				Resources.UnloadUnusedAssets();
				PlayerPrefs.SetString("Scenes","mission_Networking");
				Application.LoadLevel("Loading");
			}
		}
	}
}
