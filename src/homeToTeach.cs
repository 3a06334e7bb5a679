/*
 * On click, subtracts 15 from the saved mp. After `time` seconds, it frees memory and loads
 * mission_0 through the Loading scene.
 */
using UnityEngine;
using System;

public class homeToTeach : MonoBehaviour {
	public float time;
	private float time_;
	private bool start;
	
	void OnClick ()
	{   
		start = true;
		PlayerPrefs.SetInt("mp",PlayerPrefs.GetInt("mp") - 15);
	}
	
	void Update ()
	{
		if(start)
		{
			time_ += Time.deltaTime;
			if(time_ >=time)
			{
				GC.Collect();
				Resources.UnloadUnusedAssets();
				PlayerPrefs.SetString("Scenes","mission_0");
				Application.LoadLevel("Loading");
			}
		}
	}
}
