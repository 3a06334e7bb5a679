/*
 * On click, subtracts 20 from the saved mp. After `time` seconds, it frees memory and loads
 * mission_1 through the Loading scene.
 */
using UnityEngine;
using System;


public class homeToMission1 : MonoBehaviour {
	public float time;
	private float time_;
	private bool start;
	
	void OnClick () {   
		start = true;
		PlayerPrefs.SetInt("mp",PlayerPrefs.GetInt("mp") - 20);
	}
	
	void Update () {
		if(start)
		{
			time_ += Time.deltaTime;
			if(time_ >=time)
			{
				GC.Collect();
				Resources.UnloadUnusedAssets();
				PlayerPrefs.SetString("Scenes","mission_1");
				Application.LoadLevel("Loading");
			}
		}
	}
}
