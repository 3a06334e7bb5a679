/*
 * Plays the scene's music and all sound effects for other scripts. Start takes the AudioSource on
 * the UI Root object for music, picks a track by scene name and loads every effect clip from
 * Resources. Update keeps the music playing while bgmON is 1 and stops it otherwise, plays the
 * effect whose code other scripts wrote into mCall on this object's own AudioSource when seON is
 * 1, then clears mCall. Callers talk to it through the three static fields.
 */
using UnityEngine;

public class musicControl : MonoBehaviour 
{
	/// <summary>
	/// 1 plays music, anything else stops it; static, so it lasts across scene loads.
	/// </summary>
	public static int bgmON=1;
	/// <summary>
	/// 1 allows effects; any other value silences them and drops pending requests.
	/// </summary>
	public static int seON=1;

	/// <summary>
	/// Effect request code, 0 for none and 1 to 30 to pick a clip. Each write replaces the last, so
	/// only the final request before this Update plays; one written after this Update in the same
	/// frame plays next frame.
	/// </summary>
	public static int mCall=0;
	
	 GameObject UIRoot;
	/// <summary>
	/// Music source on the UI Root object; effects use this object's own AudioSource.
	/// </summary>
	public AudioSource bgm;
	
	 /// <summary>
	 /// Replaced in Start only for listed scene names; other scenes keep the Inspector value.
	 /// </summary>
	 public AudioClip BGM1;
	
	 AudioClip SE_Click;
	 AudioClip SE_washit;
	 AudioClip SE_hit1;
	 AudioClip SE_ai01Sprint;
	 AudioClip SE_enemyBorn;
	 AudioClip SE_enemyDead;
	 AudioClip SE_cancel;
	 AudioClip SE_ballHeal;
	 AudioClip SE_atk1;
	 AudioClip SE_levelup;
	 AudioClip SE_clearing;
	 AudioClip SE_absorbSoul;
	 AudioClip SE_p1skill3;
	 AudioClip SE_p1skill2;
	 AudioClip SE_openDoor;
	 AudioClip SE_skillStart;
	 AudioClip SE_evolution;
	 AudioClip SE_evolutionBoom;
	 AudioClip SE_hit2;
	 AudioClip SE_footsteps;

	//boss
	 AudioClip SE_bossAttack;
	 AudioClip SE_bossShowHit;
	 AudioClip SE_bossShowStart;
	 AudioClip SE_bossShowWater;
	 AudioClip SE_bossShowUp;
	 AudioClip SE_bossShowAssembly;
	 AudioClip SE_bossShowDance;
	 AudioClip SE_boss01Attack2;
	
	 AudioClip SE_checkin;
	
	 AudioClip SE_shield;
	
	void Start () 
	{
		// Relies on gameControl's Awake renaming its object to UI Root, since Awake runs before
		// any Start.
		UIRoot = GameObject.Find("UI Root");
		// bgm is public, but this lookup overwrites any Inspector value.
		bgm = UIRoot.GetComponent<AudioSource>();

		// No scene name appears in two branches, so at most one track is assigned.
		if(Application.loadedLevelName=="menu" || Application.loadedLevelName=="selectRole" || Application.loadedLevelName=="clearing")
		{
			BGM1 	= Resources.Load("bgm/menu") 	as AudioClip;
		}
		if(Application.loadedLevelName=="opening")
		{
			BGM1 	= Resources.Load("bgm/opening") 	as AudioClip;
		}
		if(Application.loadedLevelName=="home")
		{
			BGM1 	= Resources.Load("bgm/home") 	as AudioClip;
		}
		
		if(Application.loadedLevelName=="mission_0" || Application.loadedLevelName=="mission_1" || Application.loadedLevelName=="mission_1_2"|| Application.loadedLevelName=="mission_1_4")
		{
			BGM1 	= Resources.Load("bgm/mission1") 	as AudioClip;
		}
		if(Application.loadedLevelName=="mission_2" || Application.loadedLevelName=="mission_2_2")
		{
			BGM1 	= Resources.Load("bgm/mission2") 	as AudioClip;
		}
		if(Application.loadedLevelName=="mission_3")
		{
			BGM1 	= Resources.Load("bgm/mission3") 	as AudioClip;
		}
		if(Application.loadedLevelName=="ending")
		{
			BGM1 	= Resources.Load("bgm/ending") 	as AudioClip;
		}
		
		
		// Only the clip is set here; Update starts playback while bgmON is 1.
		bgm.clip = BGM1;
		
		// Resources.Load returns null for a missing file, leaving that effect field null.
		SE_Click 	= Resources.Load("se/click") 	as AudioClip;
		SE_washit 	= Resources.Load("se/washit") 	as AudioClip;
		SE_hit1 	= Resources.Load("se/hit1") 	as AudioClip;
		SE_ai01Sprint 	= Resources.Load("se/ai01Sprint") 	as AudioClip;
		SE_enemyBorn 	= Resources.Load("se/enemyBorn") 	as AudioClip;
		SE_enemyDead 	= Resources.Load("se/enemyDead") 	as AudioClip;
		SE_cancel 	= Resources.Load("se/cancel") 	as AudioClip;
		SE_ballHeal 	= Resources.Load("se/ballHeal") 	as AudioClip;
		SE_atk1 	= Resources.Load("se/atk1") 	as AudioClip;
		SE_levelup 	= Resources.Load("se/levelup") 	as AudioClip;
		SE_clearing 	= Resources.Load("se/clearing") 	as AudioClip;
		SE_absorbSoul 	= Resources.Load("se/absorbSoul") 	as AudioClip;
		SE_p1skill3 	= Resources.Load("se/p1skill3") 	as AudioClip;
		SE_p1skill2 	= Resources.Load("se/p1skill2") 	as AudioClip;
		SE_openDoor 	= Resources.Load("se/openDoor") 	as AudioClip;
		SE_skillStart 	= Resources.Load("se/skillStart") 	as AudioClip;
		SE_evolution 	= Resources.Load("se/evolution") 	as AudioClip;
		SE_evolutionBoom = Resources.Load("se/evolutionBoom") 	as AudioClip;
		SE_hit2 	= Resources.Load("se/hit2") 	as AudioClip;
		SE_footsteps 	= Resources.Load("se/footsteps") 	as AudioClip;
		//boss
		SE_bossAttack 	= Resources.Load("se/bossAttack") 	as AudioClip;
		SE_bossShowHit 	= Resources.Load("se/bossShowHit") 	as AudioClip;
		SE_bossShowStart 	= Resources.Load("se/bossShowStart") 	as AudioClip;
		SE_bossShowWater 	= Resources.Load("se/bossShowWater") 	as AudioClip;
		SE_bossShowUp 	= Resources.Load("se/bossShowUp") 	as AudioClip;
		SE_bossShowAssembly 	= Resources.Load("se/bossShowAssembly") 	as AudioClip;
		SE_bossShowDance 	= Resources.Load("se/bossShowDance") 	as AudioClip;
		SE_boss01Attack2 	= Resources.Load("se/boss01Attack2") 	as AudioClip;
		SE_checkin 	= Resources.Load("se/checkin") 	as AudioClip;
		
		SE_shield 	= Resources.Load("se/shield") 	as AudioClip;
	}
	
	void Update ()
	{
		// Read every frame, so a click on bgmON takes effect on the next Update.
		if(bgmON==1)
		{
			// A finished clip stops playing, so this restarts it and the music repeats even
			// without looping.
			if (!bgm.isPlaying)
			{
				bgm.Play ();	
			}
		}
		else
		{
			// After Stop, the next Play starts the clip from the beginning.
			bgm.Stop();
		}
		
		// mCall holds one value, so at most one effect plays per frame.
		if(seON==1)
		{
			//測試用按按左鍵
			if(mCall==1)
			{
				// Code 1 comes from clickSE; PlayOneShot lets effects overlap without cutting each
				// other off.
				GetComponent<AudioSource> ().PlayOneShot (SE_Click);
			}
			//被攻擊
			if(mCall==2)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_washit);
			}
			//攻擊
			if(mCall==3)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_hit1);
			}
			//怪移動
			if(mCall==4)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_ai01Sprint);
			}
			//怪生成
			if(mCall==5)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_enemyBorn);
			}
			//老遠死亡
			if(mCall==6)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_enemyDead);
			}
			//取消
			if(mCall==7)
			{
				// Code 7 comes from cancelSE.
				GetComponent<AudioSource> ().PlayOneShot (SE_cancel);
			}
			//殺小幽靈的回復音效
			if(mCall==8)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_ballHeal);
			}
			//虎王攻擊
			if(mCall==9)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_atk1);
			}
			//虎王升級
			if(mCall==10)
			{
				// Code 10 comes from gameControl.LevelUP.
				GetComponent<AudioSource> ().PlayOneShot (SE_levelup);
			}
			//通關
			if(mCall==11)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_clearing);
			}
			//加血
			if(mCall==12)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_absorbSoul);
			}
			//技能效果聲1
			if(mCall==13)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_p1skill3);
			}
			//技能效果聲2
			if(mCall==14)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_p1skill2);
			}
			//進傳送門連線中
			if(mCall==15)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_openDoor);
			}
			//技能施法聲
			if(mCall==16)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_skillStart);
			}
			//虎王進化
			if(mCall==17)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_evolution);
			}
			//虎王進化後氣管施放
			if(mCall==18)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_evolutionBoom);
			}
			//小幽 死亡
			if(mCall==19)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_hit2);
			}
			//小雪 撿水晶
			if(mCall==20)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_footsteps);
			}
			
			//boss
			//攻擊
			if(mCall==21)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_bossAttack);
			}
			//ShowHit
			if(mCall==22)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_bossShowHit);
			}
			//ShowStart
			if(mCall==23)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_bossShowStart);
			}
			//ShowWater
			if(mCall==24)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_bossShowWater);
			}
			//ShowUp
			if(mCall==25)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_bossShowUp);
			}
			//ShowAssembly
			if(mCall==26)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_bossShowAssembly);
			}
			//ShowDance
			if(mCall==27)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_bossShowDance);
			}
			//Attack2
			if(mCall==28)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_boss01Attack2);
			}	
			
			//答到
			if(mCall==29)
			{
				GetComponent<AudioSource> ().PlayOneShot (SE_checkin);
			}	
			//盾
			if(mCall==30)
			{
				// Code 30 is the highest; any unmatched value plays nothing and is cleared below.
				GetComponent<AudioSource> ().PlayOneShot (SE_shield);
			}	
		}
		// Clearing here means each request plays once, even if the caller sets mCall only once,
		// and a request made while effects are off is dropped.
		mCall=0;
	}
}
