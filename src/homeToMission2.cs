/*
 * On click, subtracts 25 from the saved mp. After `time` seconds, it frees memory and loads
 * mission_2 through the Loading scene.
 */
using UnityEngine;
using System;

public class homeToMission2 : MonoBehaviour {
	public float time;
	private float time_;
	private bool start;
	
	void OnClick () {   
		start = true;
		PlayerPrefs.SetInt("mp",PlayerPrefs.GetInt("mp") - 25);
	}
	
	void Update () {
		if(start)
		{
			time_ += Time.deltaTime;
			if(time_ >=time)
			{
				GC.Collect();
				Resources.UnloadUnusedAssets();
				PlayerPrefs.SetString("Scenes","mission_2");
				Application.LoadLevel("Loading");
			}
		}
	}
}
