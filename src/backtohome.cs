/*
 * On click it waits time seconds, then frees memory and loads the Loading scene with home stored
 * as the next scene.
 */
using UnityEngine;

public class backtohome : MonoBehaviour
{
	public float time;
	private float time_;
	
	bool start;
	
	void OnClick()
	{
		start = true;
	}
	
	void Update()
	{	
		if(start)
		{
			time_ += Time.deltaTime;
			if(time_ >= time)
			{
				System.GC.Collect();
				Resources.UnloadUnusedAssets();
		
				PlayerPrefs.SetString("Scenes","home");
				Application.LoadLevel("Loading");
			}
		}
	}
}
