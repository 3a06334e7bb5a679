/*
 * Starts play from the menu. With no save (isSaved is 0, which includes a missing key), it opens
 * the name panel. Otherwise it plays outAni and, after `time` seconds, loads home through Loading.
 */
using UnityEngine;
using System;

public class menuStart : MonoBehaviour 
{	
	public GameObject playerNamePanel;
	public GameObject outAni;
	public float time;
	private float time_;
	private bool start;
	
	void OnClick () {   
		
		if(PlayerPrefs.GetInt("isSaved") == 0)
		{
			playerNamePanel.SetActive(true);
		}
		else
		{
			start = true;
			outAni.SetActive(true);
		}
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
