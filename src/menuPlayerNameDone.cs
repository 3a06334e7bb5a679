/*
 * Confirms the new-game name. An empty name shows the tip and does nothing else. Otherwise it
 * plays outAni, and after `time` seconds it saves playerName, writes the new-game defaults through
 * creatNewGame.p1Set, and loads the opening scene through Loading.
 */
using UnityEngine;
using System;

public class menuPlayerNameDone : MonoBehaviour 
{	
	public UIInput playerName;
	public GameObject tip;
	public creatNewGame cNG;
	public GameObject outAni;
	public float time;
	private float time_;
	private bool start;
	
	void OnClick () {   
		
		if(playerName.value == string.Empty)
		{
			tip.SetActive(true);
		}
		else
		{
			tip.SetActive(false);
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
				PlayerPrefs.SetString("playerName",playerName.value);
				cNG.p1Set();
				PlayerPrefs.SetString("Scenes","opening");
				Application.LoadLevel("Loading");
			}
		}
	}
}
