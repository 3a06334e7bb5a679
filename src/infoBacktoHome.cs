/*
 * After a click and `time` seconds (1 by default), frees memory and returns to the home scene
 * through the Loading scene.
 */
using UnityEngine;
using System;

public class infoBacktoHome : MonoBehaviour {
	
	public float time = 1;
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
				PlayerPrefs.SetString("Scenes","home");
				Application.LoadLevel("Loading");
			}
		}
	}
}
