/*
 * Decides when a mission ends from the scene name and the shared gameControl.key count. Awake
 * picks the key count each scene needs and, in some scenes, the locked door. FixedUpdate opens
 * that door and signals the music when the count is reached. On victory, player death or the
 * mission_0 end flag, it shows the matching panel, then counts physics steps to swap the music,
 * show outRoom and finally load the Loading scene with the next scene stored in PlayerPrefs.
 */
using UnityEngine;
using System;

public class missionKey : MonoBehaviour {
	private int needKey;
	private GameObject needClose;
	public GameObject missionComplete;
	public static bool playerDead;
	public GameObject missionFailed;
	public GameObject outRoom;
	private float t;
	private GameObject UIRoot;

	private AudioSource bgm;
	private AudioClip vectory;
	private AudioClip failed;

	/// <summary>
	/// mission_AREarth gets 99 here and is then overwritten with 4 below, because later checks win.
	/// Scenes not listed keep needKey at 0.
	/// </summary>
	void Awake () {
		if (Application.loadedLevelName == "mission_0"
		    || Application.loadedLevelName == "mission_3"
		    || Application.loadedLevelName == "mission_AREarth")
			needKey = 99;
		
		if(Application.loadedLevelName=="mission_1")
			needKey=5;
		if(Application.loadedLevelName=="mission_1_2")
			needKey=11;
		if(Application.loadedLevelName=="mission_1_4")
			needKey=4;
		
		if(Application.loadedLevelName=="mission_2")
			needKey=10;
		if(Application.loadedLevelName=="mission_2_2")
			needKey=13;
		
		if(Application.loadedLevelName=="mission_2_3")
			needKey=10;

		if(Application.loadedLevelName=="mission_AREarth")
			needKey=4;

		if(Application.loadedLevelName=="mission_NetworkingGame")
			needKey=1;


		if(Application.loadedLevelName!="mission_0"
		   && Application.loadedLevelName!="mission_3"
		   && Application.loadedLevelName!="mission_2_3"
		   && Application.loadedLevelName!="mission_NetworkingGame"
		   && Application.loadedLevelName!="mission_AREarth")
		     
		needClose = GameObject.Find ("/stageEvent/Door_lock");
	}

	void Start(){
		UIRoot = GameObject.Find ("UI Root");
		bgm= UIRoot.GetComponent<AudioSource>();
		vectory = Resources.Load("bgm/missionVectory") as AudioClip ;
		failed = Resources.Load("bgm/missionFailed") as AudioClip ;
		playerDead = false;
	}

	void GoToClearing(){
		System.GC.Collect(); 
		Resources.UnloadUnusedAssets();
		PlayerPrefs.SetString("Scenes","clearing");	
		Application.LoadLevel("Loading");
	}
	/// <summary>
	/// Reaching needKey bumps key by one, so this branch runs only once. Completion needs needKey +
	/// 2: for example, in mission_1 the door opens at 5 and the mission completes at 7.
	/// </summary>
	void FixedUpdate(){
		if (gameControl.key == needKey) {
			if(needClose!=null)	needClose.SetActive(false);
			musicControl.mCall = 15;
			gameControl.key++;
		}

		if(gameControl.key==needKey+2)
		{
			missionComplete.SetActive(true);

			if (PlayerPrefs.GetInt ("storyDialogPart") == 1) {
				if(Application.loadedLevelName=="mission_1_4"){
					PlayerPrefs.SetInt("stage2Key",1);
					PlayerPrefs.SetInt("storyDialogPart",2);
					PlayerPrefs.SetInt("storyDialogPartClose",0);
				}
			} else if (PlayerPrefs.GetInt ("storyDialogPart") == 2){
				if(Application.loadedLevelName=="mission_2_3"){
					PlayerPrefs.SetInt("stage3Key",1);
					PlayerPrefs.SetInt("storyDialogPart",3);
					PlayerPrefs.SetInt("storyDialogPartClose",0);
				}
			}

			// t counts FixedUpdate steps, not seconds. The music changes at 5, outRoom shows at
			// 230 and the scene changes at 280.
			t+=1;
			if(t==5){
				bgm.GetComponent<AudioSource>().clip = vectory ;
				PlayerPrefs.SetInt("WinOrLose",1);
			}
			if(t>=230)	outRoom.SetActive(true);
			if(t>=280)	{
				GoToClearing();

			}	

		}

		if(playerDead)
		{
			missionFailed.SetActive(true);
			t+=1;
			if(t==5){
				bgm.GetComponent<AudioSource>().clip = failed ;
			}
			if(t>=230)	outRoom.SetActive(true);

			if(t>=280)	{

				if(Application.loadedLevelName!="mission_NetworkingGame")
				{
				  GoToClearing();
				}
				else{
				  // The networking mission clears the stored result and returns to
				  // mission_Networking through Loading instead of going to clearing.
				  PlayerPrefs.DeleteKey("WinOrLose");	
				  System.GC.Collect(); 
				  Resources.UnloadUnusedAssets();
				  PlayerPrefs.SetString("Scenes","mission_Networking");	
				  Application.LoadLevel("Loading");
				}
			  }		
		}   

		// In mission_0, callenemy's overTeach flag completes the mission and sets stage1Key. At
		// the last step it also moves storyDialogPart from 0 to 1.
		if(Application.loadedLevelName=="mission_0" && callenemy.overTeach==1 )
		{
			missionComplete.SetActive(true);
			PlayerPrefs.SetInt("stage1Key",1);
			t+=1;
			if(t==5)
			{
				bgm.GetComponent<AudioSource>().clip = vectory ;
				PlayerPrefs.SetInt("WinOrLose",1);
			}
			if(t>=230)outRoom.SetActive(true);
			
			if(t>=280)	{
				PlayerPrefs.SetInt("isTeach",1);
				if(PlayerPrefs.GetInt("storyDialogPart")==0)
				{
					PlayerPrefs.SetInt("storyDialogPart",1);
					PlayerPrefs.SetInt("storyDialogPartClose",0);
				}
				GoToClearing();
			}
			      
		}

	}
}
