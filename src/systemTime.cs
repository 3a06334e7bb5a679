/*
 * Persistent object that keeps the app running in the background and the screen awake, and manages
 * the saved mp value. On the first Awake of a launch it adds mp for time passed since the last
 * quit; Update then adds 1 mp per minute and caps it at 100. On quit it saves the time and deletes
 * several stored result keys.
 */
using UnityEngine;
using System;

public class systemTime : MonoBehaviour {

	DateTime tNow;
	DateTime tLast;
	DateTime ts;
	int nowMp;
	float t;
	public static bool login=false;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		Application.runInBackground=true;
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		if(login==false && PlayerPrefs.GetString("system_Time")!=string.Empty)
		{
			tNow =System.DateTime.Now;
			tLast = Convert.ToDateTime(PlayerPrefs.GetString("system_Time"));
		 
			// E.g. 2 h 5 min since quit adds 120 then 5; a day or more first sets 100.
			TimeSpan ts =tNow-tLast;
			
			if(ts.Days!=0)
			{
				PlayerPrefs.SetInt("mp", 100);
			}
			
			if(ts.Hours!=0)
			{
				PlayerPrefs.SetInt("mp",PlayerPrefs.GetInt("mp")+(ts.Hours*60));
			}
			if(ts.Minutes!=0)
			{
				PlayerPrefs.SetInt("mp",PlayerPrefs.GetInt("mp")+ts.Minutes);
			}
			login=true;
		}
		
	
	}


	void Update () 
	{
	t+=Time.deltaTime;
		
		if(t>=60 && PlayerPrefs.GetInt("mp")>=0)
		{
			t=0;
			PlayerPrefs.SetInt("mp",PlayerPrefs.GetInt("mp")+1);
			System.GC.Collect();
        	Resources.UnloadUnusedAssets();
		}
		if(PlayerPrefs.GetInt("mp")>=100)
		{
			PlayerPrefs.SetInt("mp",100);
		}
	}
	
	void OnApplicationQuit ()
	{
		PlayerPrefs.SetString("system_Time",System.DateTime.Now.ToString());

		PlayerPrefs.DeleteKey("WinOrLose");

		PlayerPrefs.DeleteKey("hitRate");
		PlayerPrefs.DeleteKey("hitRate_son");
		PlayerPrefs.DeleteKey("dodgeRate");
		PlayerPrefs.DeleteKey("dodgeRate_son");
		PlayerPrefs.DeleteKey("gethpBall");
		PlayerPrefs.DeleteKey("getspBall");
		PlayerPrefs.DeleteKey("missionTime");
	}
}
