/*
 * Runs the player character p1. Update shows hp and sp on the UI, applies the damage held in
 * gameControl.hurt, handles death at zero hp, shows each skill button only when it is affordable
 * and off cooldown, and turns toward a listed enemy in range while the joystick is idle.
 * FixedUpdate picks clips and their speed, pushes the body during attack and skill clips, and
 * times the skill 3 hit window. Button scripts set cd1 to cd3 and call Skill_1 to Skill_3, Attack
 * starts attack chains, and EasyJoystick events move the body. The static skill3TriON flag is read
 * by p1Skill3Tri.
 */
using UnityEngine;
using System.Collections.Generic;

public class p1Control : MonoBehaviour 
{

	UISlider hp_slider;
	UILabel hp_label;
	/// <summary>
	/// Current health. Update caps it at hpMax and treats 0 or below as death, and LoadHP and HpEX
	/// refill it.
	/// </summary>
	public float hp;
	/// <summary>
	/// Read from PlayerPrefs p1_hp by LoadHP and doubled when superMuscle is set, so 300 becomes
	/// 600.
	/// </summary>
	float hpMax;

	/// <summary>
	/// While true, Update refills hp only after its death check, so a hit that takes hp to 0 in one
	/// frame still ends play.
	/// </summary>
	public bool HpEX;

	/// <summary>
	/// This same component, fetched in LoadInfo so the death branch can disable it.
	/// </summary>
	p1Control p1control;
	GameObject myShadow;

	GameObject hpLight;

	UISlider sp_slider;
	/// <summary>
	/// Skill energy, starting at 50. Update keeps it between 0 and 100, or between 0 and 99 in
	/// mission_0, and the slider shows it as a fraction of 100.
	/// </summary>
	public float sp;

	/// <summary>
	/// While true, Update sets sp to 100 after that frame's skill-button checks, so the buttons
	/// react on the next frame.
	/// </summary>
	public bool SpEX;


	/// <summary>
	/// FixedUpdate steps left of the skill 1 dash. Skill_1 sets 15, and each step counts one down
	/// and pushes forward. While it is above 0, a queued hit costs no hp.
	/// </summary>
	public int skill_1_ON;
	/// <summary>
	/// FixedUpdate steps left of skill 2, taken from PlayerPrefs p1_s2_time. While it is above 0,
	/// queued hits are scaled by p1_s2_dr.
	/// </summary>
	public int skill_2_ON;

	GameObject skill_1;
	/// <summary>
	/// Cooldowns cd1 to cd3: 0 means idle and a skill button sets 1. Update then adds elapsed time
	/// until 1.5, 3 or 4 resets the value, so the lockouts last about 0.5, 2 and 3 seconds. Any
	/// nonzero cooldown hides all three skill buttons.
	/// </summary>
	public float cd1;
	GameObject skill_2;
	public float cd2;
	GameObject skill_3;
	public float cd3;

	GameObject par_skill_1;
	GameObject par_skill_1_moment;

	GameObject par_skill_2;
	GameObject par_skill_2_2;
	GameObject par_skill_3;
	GameObject skillLight;
	GameObject skillSmoke;

	GameObject deadPar;

	/// <summary>
	/// Public and static so that p1Skill3Tri can read it. FixedUpdate makes it true only on every
	/// thirteenth step of the p1Skill3 clip.
	/// </summary>
	static public bool skill3TriON;
	int s3Spacing;
	/// <summary>
	/// Blend factor from 0 to 1 between normal and darkened directional light, moved by
	/// SceneColorON and SceneColorOFF.
	/// </summary>
	float st;

	Light direLight;


	/// <summary>
	/// When set, LoadHP doubles hpMax, and joystick movement requests a sound and a camera shake
	/// every half second.
	/// </summary>
	public bool superMuscle=false;

	GameObject evolutionBlock;

	/// <summary>
	/// Auto-aim reach in world units, measured on the x-z plane both when picking a target and when
	/// dropping it.
	/// </summary>
	float rangeDetect = 6f;

	/// <summary>
	/// Candidate targets for auto-aim. Awake clears it, and this class only reads it.
	/// </summary>
	public static List<Transform> enemyTemp = new List<Transform>();

	GameObject v2;
	GameObject v1;

	SphereCollider ownCollider;

	/// <summary>
	/// Static fields keep their values across scene loads, so the shared flags and the target list
	/// are reset here. The rename lets the GameObject.Find lookups under "p1" in LoadInfo and in
	/// the skill buttons resolve.
	/// </summary>
	void Awake()
	{
		gameObject.name = "p1";
		atkTriON = false;
		skill3TriON = false;
		enemyTemp.Clear ();
	}



	/// <summary>
	/// LoadInfo must run before LoadHP and before the first Update, because both use the references
	/// it fills. timeHeal then ticks once per second, starting one second in.
	/// </summary>
	void Start () 
	{
		sp = 50;
		LoadInfo ();
		LoadHP ();
		atkTriON = false;

		InvokeRepeating("timeHeal",1f,1f);

		// teachLock is set only in mission_0. While it is set, On_JoystickMove ignores input.
		if (Application.loadedLevelName != "mission_0") {
			teachLock = false;
		} 
		else {
			teachLock = true;
		}
	
	}

	public static bool atkTriON;
	/// <summary>
	/// Hit number of the current chain, from 1 to 4, set by Attack. timeHeal resets it to 0 after
	/// two ticks with no attack press.
	/// </summary>
	public int p1Combo;
	/// <summary>
	/// Press throttle: Attack sets it to 1 and ignores further presses until FixedUpdate has
	/// counted it up to 11 and back to 0, which takes ten physics steps.
	/// </summary>
	float atkButtonTime = 0f;
	/// <summary>
	/// Combo step for AttackCombo. Odd values ask for the next clip to start, and even values wait
	/// for the current clip to finish and then drop to 0.
	/// </summary>
	int comboSwitch;
	/// <summary>
	/// timeHeal ticks since the last attack press; Attack resets it.
	/// </summary>
	int ct;

	Vector3 dir;
	Transform enemyTarget;

	GameObject hpHeal;
	GameObject spHeal;


	float mt =0;

	public static bool teachLock;


	Vector3 tempPos;

	/// <summary>
	/// True between joystick move and move-end events. Auto-aim runs only while it is false.
	/// </summary>
	bool isMove = false;

	/// <summary>
	/// Written by FixedUpdate and the skill methods. While p1Skill3 plays, FixedUpdate writes
	/// p1Evo.
	/// </summary>
	public string aniName;

	void Update () 
	{

		// A loadMaxHP value of 1 requests a hpMax reload, which also refills hp. Clearing the flag
		// makes the reload happen only once.
		if(gameControl.loadMaxHP == 1 )
		{
			LoadHP();
			gameControl.loadMaxHP = 0;
		}

		hp_label.text = (int)hp + "/" + hpMax;
		hp_slider.value = hp / hpMax;


		if(hp >= hpMax)
		{
			hp = hpMax;
		}


		// The warning light shows at or below 30% of hpMax, for example at hp 60 or less when
		// hpMax is 200.
		if(hp <= hpMax * 0.3f)
		{
			hpLight.SetActive(true);
		}
		else
		{
			hpLight.SetActive(false);
		}




		// gameControl.hurt is applied and zeroed once per frame. During the skill 1 dash it costs
		// nothing, during skill 2 it is multiplied by p1_s2_dr (10 × 0.4 = 4), and otherwise it is
		// taken in full. Every hit also zeroes combo.Combo and shakes the camera.
		if(gameControl.hurt != 0)
		{

		if(skill_1_ON > 0)
			{
				hp -= 0f;
				musicControl.mCall = 30;
			}
			else if(skill_2_ON >0)
			{

				hp -= gameControl.hurt * PlayerPrefs.GetFloat("p1_s2_dr") ;
				musicControl.mCall = 30;
			}
			else
			{
				hp -= gameControl.hurt;
				musicControl.mCall = 2;
			
			}
			//combo//
			combo.Combo = 0;
			//combo//
			gameControl.hurt = 0;
			cameraControl.shakeHit = 1;
	
		}



		// The playerDead check keeps the death particle from spawning when the flag is already
		// set.
		if(hp <= 0)
		{
			if(!missionKey.playerDead)
			{
				Instantiate(deadPar,transform.position,Quaternion.identity);
			}
			
			hp = 0;
			missionKey.playerDead = true;
			// Disabling this component stops Update and FixedUpdate, and OnDisable drops the
			// joystick handlers; the invoke that heals and counts mission time is cancelled.
			p1control.enabled = false;
			CancelInvoke("timeHeal");
			ownCollider.enabled = false;
			v1.SetActive(false);
			v2.SetActive(false);
			myShadow.SetActive(false);
		}

	//sp ui
		sp_slider.value = sp * 0.01f;

		// Because the cap is 99 in mission_0, the sp >= 100 test below keeps the evolution block
		// shown there.
		if(Application.loadedLevelName == "mission_0")
		{
			if(sp >= 99)
			{
				sp = 99;
			}
		}
		else
		{
			if(sp >= 100)
			{
				sp = 100;
			}
		}

		if(sp <= 0)
		{
			sp = 0;
		}

		// With a skill cost of 30, sp 29.5 hides that skill's button even when all cooldowns are
		// 0.
		if(sp >= PlayerPrefs.GetInt("p1_s1_sp") && cd1 ==0 && cd2 ==0 && cd3 ==0)
		{
			skill_1.SetActive(true);
		}
		else
		{
			skill_1.SetActive(false);
		}
			



		if(sp >= PlayerPrefs.GetInt("p1_s2_sp") && cd1 ==0 && cd2 ==0 && cd3 ==0)
		{
			skill_2.SetActive(true);
		}
		else
		{
			skill_2.SetActive(false);
		}

		if(sp >= PlayerPrefs.GetInt("p1_s3_sp") && cd1 ==0 && cd2 ==0 && cd3 ==0)
		{
			skill_3.SetActive(true);
		}
		else
		{
			skill_3.SetActive(false);
		}



		// The evolution block hides only at full sp and outside the networking and AREarth scenes.
		if(sp >=100 && Application.loadedLevelName != "mission_NetworkingGame" && Application.loadedLevelName != "mission_AREarth")
		{
			evolutionBlock.SetActive(false);
		}
		else
		{
			evolutionBlock.SetActive(true);
		}
	//sp ui end

		//cooldown
		if(cd1 >=1)
		{
			// Values under 1 are left alone, so counting starts only after a button sets 1. cd1
			// passes 1.5 about half a second later and resets, which lets the skill buttons show
			// again.
			cd1 += Time.deltaTime;
			if(cd1 >=1.5f)
			{
				cd1 =0;
			}
		}
		if(cd2 >=1)
		{
			cd2 += Time.deltaTime;
			if(cd2 >=3)
			{
				cd2 = 0;
			}
		}
		if(cd3 >=1)
		{
			cd3 += Time.deltaTime;
			if(cd3 >=4)
			{
				cd3 = 0;
			}
		}
		//cooldown

		transform.rotation = Quaternion.Euler(0,transform.eulerAngles.y,0);

		if(!isMove)
		{
			if(enemyTarget == null )
			{
				
					// Every listed enemy within rangeDetect overwrites enemyTarget, so the last
					// one in list order wins rather than the nearest. An empty list leaves no
					// target.
					for(int i =0; i<enemyTemp.Count;i++)
					{
						if(rangeDetect > Vector2.Distance(new Vector2(transform.position.x,transform.position.z),new Vector2(enemyTemp[i].position.x,enemyTemp[i].position.z)))
						{
							enemyTarget = enemyTemp[i];
						}
					}

			}
			else
			{
				// The target is aimed at a fixed height of 0.44. A target out of range is dropped,
				// so the search runs again next frame. A Lerp by deltaTime × 8 turns the body
				// gradually, and the y-only rotation at the top of this block strips any tilt on
				// the next frame.
				tempPos = new Vector3(enemyTarget.transform.position.x, 0.44F, enemyTarget.transform.position.z);
				if(rangeDetect > Vector2.Distance(new Vector2(transform.position.x,transform.position.z),new Vector2(enemyTarget.position.x,enemyTarget.position.z)))
				{
					dir =  tempPos - transform.position;
					dir.Normalize();
					transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(dir),Time.deltaTime*8);
				}
				else
				{
					enemyTarget = null;
				}
				
			}
		}


		if(HpEX)
		{
			hp = hpMax;
		}

		if(SpEX)
		{
			sp = 100;

		}



	}



	/// <summary>
	/// When none of the listed clips plays, both this body and v2 fall back to their idle clips.
	/// </summary>
	void FixedUpdate()
	{

		if(!gameObject.GetComponent<Animation>().IsPlaying("p1Atk00")  &&  !gameObject.GetComponent<Animation>().IsPlaying("p1Atk01")  &&  !gameObject.GetComponent<Animation>().IsPlaying("p1Atk02")  &&  !gameObject.GetComponent<Animation>().IsPlaying("p1Atk03") && !gameObject.GetComponent<Animation>().IsPlaying("p1Move") &&  !gameObject.GetComponent<Animation>().IsPlaying("p1Skill3") &&  !gameObject.GetComponent<Animation>().IsPlaying("p1Skill2") &&  !gameObject.GetComponent<Animation>().IsPlaying("p1Evo"))
		{
			gameObject.GetComponent<Animation>().Play("p1Idle");
			v2.GetComponent<Animation>().Play("p1v2Idle");
			aniName = "p1Idle";
		}
		
		// The speed is set on every clip: 2 while moving, 0.8 during p1Skill3, 0.5 during p1Evo
		// and 1 otherwise.
		if(gameObject.GetComponent<Animation>().IsPlaying("p1Move"))
		{
			foreach(AnimationState state in gameObject.GetComponent<Animation>())
				state.speed = 2;
			aniName = "p1Move";
		}
		else if(gameObject.GetComponent<Animation>().IsPlaying("p1Skill3"))
		{
			foreach(AnimationState state in gameObject.GetComponent<Animation>())
				state.speed = 0.8f;
			aniName = "p1Evo";
		}
		else if(gameObject.GetComponent<Animation>().IsPlaying("p1Evo"))
		{
			foreach(AnimationState state in gameObject.GetComponent<Animation>())
				state.speed = 0.5f;
			aniName = "p1Evo";
		}
		else
		{
			foreach(AnimationState state in gameObject.GetComponent<Animation>())
				state.speed = 1;

		}

		// AttackCombo runs before the clip checks below, so an attack clip it starts already moves
		// the body on this step.
		AttackCombo();

		// Each attack clip pushes the body forward at its own speed: 2, 3, 3 and 7 units per
		// second. When none of them plays, atkTriON is cleared.
		if(gameObject.GetComponent<Animation>().IsPlaying("p1Atk00"))
		{
			transform.Translate(Vector3.forward * 2 * Time.deltaTime);
			aniName = "p1Atk00";
		}
		else if(gameObject.GetComponent<Animation>().IsPlaying("p1Atk01"))
		{
			transform.Translate(Vector3.forward * 3 * Time.deltaTime);
			aniName = "p1Atk01";
		}
		else if(gameObject.GetComponent<Animation>().IsPlaying("p1Atk02"))
		{
			transform.Translate(Vector3.forward * 3 * Time.deltaTime);
			aniName = "p1Atk02";
		}
		else if(gameObject.GetComponent<Animation>().IsPlaying("p1Atk03"))
		{
			transform.Translate(Vector3.forward * 7 * Time.deltaTime);
			aniName = "p1Atk03";
		}
		else
		{
			atkTriON = false;
		}



		if(atkButtonTime != 0)
		{
			atkButtonTime ++;
			if(atkButtonTime >= 11)
			{
				atkButtonTime = 0;
			}
		}


		// At a 0.02 s step, the 15-step dash lasts 0.3 s and covers 4.5 units at 15 units per
		// second.
		if(skill_1_ON > 0)
		{
			skill_1_ON -- ;
			transform.Translate(Vector3.forward * 15 * Time.deltaTime);
			par_skill_1.GetComponent<ParticleSystem>().enableEmission = true;
		}
		else
		{
			par_skill_1.GetComponent<ParticleSystem>().enableEmission = false;
			nowSkill1 = false;
		}

		if(skill_2_ON > 0)
		{
			skill_2_ON --;
			par_skill_2.GetComponent<ParticleSystem>().enableEmission = true;
			par_skill_2_2.GetComponent<ParticleSystem>().enableEmission = true;
		}
		else
		{
			par_skill_2.GetComponent<ParticleSystem>().enableEmission = false;
			par_skill_2_2.GetComponent<ParticleSystem>().enableEmission = false;
			nowSkill2 = false;
		}



		// While p1Skill3 plays, step 5 requests a sound, and every step darkens the light, zeroes
		// velocity and shakes the camera.
		if(gameObject.GetComponent<Animation>().IsPlaying("p1Skill3"))
		{
			s3Spacing ++;
			if(s3Spacing == 5)
			{
				musicControl.mCall = 13;
			}


			// skill3TriON is true only on steps 13, 26, 39 and so on, so p1Skill3Tri deals damage
			// once every thirteen physics steps.
			if(s3Spacing % 13 >0)
			{
				skill3TriON =false;
			}
			else
			{
				skill3TriON =true;
			}

			SceneColorON();
			
			gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;

			cameraControl.shakeHit = 3;
		}
		else
		{
			s3Spacing = 0;
			skill3TriON = false;
			SceneColorOFF();
			nowSkill3 = false;
		}



			
		// The height is pinned to 0.35 after every step, whatever the translations and physics
		// did.
		transform.position = new Vector3(transform.position.x,0.35f,transform.position.z);
	}

	/// <summary>
	/// Pickups are matched by clone name. The +20 hp and +5 sp may overshoot, and the next Update
	/// clamps them. Each pickup bumps a PlayerPrefs counter and zeroes velocity, so the bump does
	/// not push p1.
	/// </summary>
	void OnCollisionEnter(Collision obj)
	{
		if(obj.gameObject.name == "hpBall(Clone)")
		{
			hp += 20;
			Instantiate(hpHeal,transform.position,Quaternion.identity);
			musicControl.mCall = 8;
			Destroy(obj.gameObject);

			PlayerPrefs.SetInt("gethpBall",PlayerPrefs.GetInt("gethpBall") +1);
			gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;	
		}
		if(obj.gameObject.name == "spBall(Clone)")
		{
			sp += 5;
			Instantiate(spHeal,transform.position,Quaternion.identity);
			musicControl.mCall = 8;
			Destroy(obj.gameObject);
			PlayerPrefs.SetInt("getspBall",PlayerPrefs.GetInt("getspBall") +1);
			gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;	
		}
	}

	/// <summary>
	/// Finds UI and child objects by absolute path and loads prefabs from Resources. Each of these
	/// paths must exist for the lookups and the later uses to work.
	/// </summary>
	private void LoadInfo()
	{
		hp_slider = GameObject.Find("/UI Root/UI/hp/hp_slider").GetComponent<UISlider>();
		hp_label = GameObject.Find("/UI Root/UI/hp/hp_slider/hp_Label").GetComponent<UILabel>();
		sp_slider = GameObject.Find("/UI Root/UI/sp/sp_slider").GetComponent<UISlider>();



		skill_1 = GameObject.Find("/UI Root/p1Button/p1_skill_1");
		skill_2 = GameObject.Find("/UI Root/p1Button/p1_skill_2");
		skill_3 = GameObject.Find("/UI Root/p1Button/p1_skill_3");

		evolutionBlock = GameObject.Find("/UI Root/UI/UIVoice/evolution_off");
		v2 =  GameObject.Find("p1/v2");
		v1 =  GameObject.Find("p1/v1");

		ownCollider = GetComponent<SphereCollider>();
		p1control = GetComponent<p1Control>();
		myShadow = GameObject.Find("p1/Shadow");
		par_skill_1 = GameObject.Find("p1/Particle/par_p1_skill_1");
		par_skill_1_moment = Resources.Load("p1/p1Skill1") as GameObject;
		par_skill_2 = GameObject.Find("p1/Particle/par_p1_skill_2");
		par_skill_2_2 = GameObject.Find("p1/Particle/par_p1_skill_2/par_p1_skill_2_2");
		par_skill_3 = Resources.Load("p1/p1Skill3") as GameObject;
		skillLight = Resources.Load("p1/skillLight") as GameObject;
		skillSmoke = Resources.Load("p1/skillSmoke") as GameObject;
		deadPar = Resources.Load("enemy/enemyDeath") as GameObject;
		hpHeal = Resources.Load("enemy/hpballHeal") as GameObject;
		spHeal = Resources.Load("enemy/spballHeal") as GameObject;
		direLight = GameObject.Find("/Directional light").GetComponent<Light>();


		hpLight = GameObject.Find("/UI Root/UI/hpLight");
	}


	/// <summary>
	/// Refills hp to the new hpMax, so a call in mid-mission heals fully.
	/// </summary>
	private void LoadHP()
	{
		if(!superMuscle)
		{
			hpMax =	PlayerPrefs.GetFloat("p1_hp");
		}
		else
		{
			hpMax = PlayerPrefs.GetFloat("p1_hp")*2;
		}


		hp = hpMax;
	}


	/// <summary>
	/// Started once per second by InvokeRepeating in Start and cancelled on death.
	/// </summary>
	void timeHeal()
	{
			

			if(hp < hpMax)
			{
				// The heal is p1_hp_spd percent of hpMax, truncated to an integer. hpMax 500 at
				// rate 3 gives 15, while hpMax 20 at rate 3 gives 0.
				hp += (int)(hpMax * PlayerPrefs.GetFloat("p1_hp_spd") * 0.01f);
			}
			

			if(sp < 100)
			{
				sp += PlayerPrefs.GetFloat("p1_sp_spd");

			}

			if((Application.loadedLevelName != "mission_NetworkingGame"))

			{
			PlayerPrefs.SetInt("missionTime",PlayerPrefs.GetInt("missionTime")+1);
			}

			//combo//
			ct ++;
			// A press can fall anywhere between ticks, so ct reaches 2 one to two seconds after
			// the last press, and then p1Combo resets.
			if(ct == 2)
			{
				ct = 0;
				p1Combo = 0;
			}
			//combo//
	}




	/// <summary>
	/// Advances the chain set up by Attack. A value of 1 starts p1Atk00, and 3, 5 and 7 start
	/// p1Atk01, p1Atk02 and p1Atk03 once the previous clip ends. Each start moves the value to the
	/// next even number, which drops to 0 when its clip is over. The checks run in order within one
	/// call, so a 1 becomes 2 and is tested again at once.
	/// </summary>
	void AttackCombo()
	{
		if(comboSwitch != 0)
		{
			if(comboSwitch == 1 )
			{
				musicControl.mCall = 9;
				gameObject.GetComponent<Animation>().Play("p1Atk00");
				v2.GetComponent<Animation>().Play("p1v2Atk00");
				comboSwitch ++;
			}
			
			if(comboSwitch == 3)
			{
				if(!gameObject.GetComponent<Animation>().IsPlaying("p1Atk00"))
				{
					musicControl.mCall = 9;
					gameObject.GetComponent<Animation>().Play("p1Atk01");
					v2.GetComponent<Animation>().Play("p1v2Atk01");
					comboSwitch ++;
				}
			}
			else if(comboSwitch ==2)
			{
				if(!gameObject.GetComponent<Animation>().IsPlaying("p1Atk00"))
				{
					comboSwitch = 0;
				}
			}
			
			if(comboSwitch == 5)
			{
				if(!gameObject.GetComponent<Animation>().IsPlaying("p1Atk01"))
				{
					musicControl.mCall = 9;
					gameObject.GetComponent<Animation>().Play("p1Atk02");
					v2.GetComponent<Animation>().Play("p1v2Atk02");
					comboSwitch ++;
				}
			}
			else if(comboSwitch == 4)
			{
				if(!gameObject.GetComponent<Animation>().IsPlaying("p1Atk01"))
				{
					comboSwitch = 0;
				}
			}
			
			if(comboSwitch == 7)
			{
				if(!gameObject.GetComponent<Animation>().IsPlaying("p1Atk02"))
				{
					musicControl.mCall = 9;
					gameObject.GetComponent<Animation>().Play("p1Atk03");
					v2.GetComponent<Animation>().Play("p1v2Atk03");
					comboSwitch ++;
				}
			}
			else if(comboSwitch == 6)
			{
				// p1Atk03 is not playing yet, so this clears at once; a press during p1Atk02 still
				// queues the fourth hit.
				if(!gameObject.GetComponent<Animation>().IsPlaying("p1Atk03"))
				{
					comboSwitch = 0;
				}
			}
		}
	}

	/// <summary>
	/// st rises ten times faster than real time, so the intensity falls from 0.8 to 0.3 within 0.1
	/// s.
	/// </summary>
	void SceneColorON()
	{


		st += Time.deltaTime * 10;
		if(st > 1)
		{
			st = 1;
		}
		direLight.intensity = Mathf.Lerp(0.8f,0.3f,st);
	}
	/// <summary>
	/// st falls at one unit per second and snaps to 0 below 0.1. For example, st 0.5 gives an
	/// intensity of 0.55.
	/// </summary>
	void SceneColorOFF()
	{
		st -= Time.deltaTime;
		if(st < 0.1f)
		{
			st = 0;
		}
		direLight.intensity = Mathf.Lerp(0.8f,0.3f,st);
	}



	/// <summary>
	/// The next stage follows the clip playing at the moment of the press: idle starts hit one, and
	/// each attack clip queues the next hit. During p1Atk03, a skill or movement, the press only
	/// restarts the throttle and ct. Outside the networking scene, each accepted stage adds 1 to
	/// hitRate.
	/// </summary>
	public void Attack()
	{
		if(atkButtonTime == 0)
		{
			atkButtonTime = 1;
			ct = 0;
			if(gameObject.GetComponent<Animation>().IsPlaying("p1Idle"))
			{
				p1Combo = 1;
				comboSwitch = 1;
				atkTriON = true;
				if (Application.loadedLevelName != "mission_NetworkingGame")
				{
				PlayerPrefs.SetFloat("hitRate",PlayerPrefs.GetFloat("hitRate")+1);
				}
			}
			
			if(gameObject.GetComponent<Animation>().IsPlaying("p1Atk00"))
			{
				p1Combo = 2;
				comboSwitch = 3;
				atkTriON = true;
				if (Application.loadedLevelName != "mission_NetworkingGame")
				{
				PlayerPrefs.SetFloat("hitRate",PlayerPrefs.GetFloat("hitRate")+1);
				}
			}
			
			if(gameObject.GetComponent<Animation>().IsPlaying("p1Atk01"))
			{
				p1Combo = 3;
				comboSwitch = 5;
				atkTriON = true;
				if (Application.loadedLevelName != "mission_NetworkingGame")
				{
				PlayerPrefs.SetFloat("hitRate",PlayerPrefs.GetFloat("hitRate")+1);
				}
			}
			
			if(gameObject.GetComponent<Animation>().IsPlaying("p1Atk02"))
			{
				p1Combo = 4;
				comboSwitch = 7;
				atkTriON = true;
				if (Application.loadedLevelName != "mission_NetworkingGame")
				{
				PlayerPrefs.SetFloat("hitRate",PlayerPrefs.GetFloat("hitRate")+1);
				}
			}
		}
	}


	/// <summary>
	/// Set on every skill call, even when sp was too low, and cleared by FixedUpdate once that
	/// skill is not running.
	/// </summary>
	public bool nowSkill1;
	public bool nowSkill2;
	public bool nowSkill3;

	/// <summary>
	/// The sp cost is deducted only if sp covers it. MissionTeachSkill and nowSkill1 run in either
	/// case.
	/// </summary>
	public void Skill_1()
	{
		if(sp >= PlayerPrefs.GetInt("p1_s1_sp"))
		{
			skill_1_ON = 15;
			sp -= PlayerPrefs.GetInt("p1_s1_sp");
			Instantiate(par_skill_1_moment,transform.position,Quaternion.Euler(-90,0,0));
			musicControl.mCall = 4;
		}
		MissionTeachSkill();
		nowSkill1 = true;
	}
	
	/// <summary>
	/// The effect lasts p1_s2_time FixedUpdate steps, and its light spawns at height 2.
	/// </summary>
	public void Skill_2()
	{
		if(sp >= PlayerPrefs.GetInt("p1_s2_sp"))
		{
			skill_2_ON = PlayerPrefs.GetInt("p1_s2_time");
			sp -= PlayerPrefs.GetInt("p1_s2_sp");
			gameObject.GetComponent<Animation>().Play("p1Skill2");
			aniName = "p1Skill2";
			Instantiate(skillLight,new Vector3(transform.position.x,2,transform.position.z),Quaternion.identity);
			musicControl.mCall = 14;
		}
		MissionTeachSkill();
		nowSkill2 = true;
	}
	
	/// <summary>
	/// Resetting st makes the darkening start from normal light. The hit window itself comes from
	/// FixedUpdate while p1Skill3 plays.
	/// </summary>
	public void Skill_3()
	{
		if(sp >= PlayerPrefs.GetInt("p1_s3_sp"))
		{
			sp -= PlayerPrefs.GetInt("p1_s3_sp");
			st = 0;
			gameObject.GetComponent<Animation>().Play("p1Skill3");
			aniName = "p1Skill3";
			Instantiate(skillSmoke,transform.position,Quaternion.identity);
			Instantiate(par_skill_3,transform.position,Quaternion.identity);
			Instantiate(skillLight,new Vector3(transform.position.x,2,transform.position.z),Quaternion.identity);
			musicControl.mCall = 16;
		}
		MissionTeachSkill();
		nowSkill3 = true;
	}


	/// <summary>
	/// Counts a skill use only in mission_0, and only while callenemy.skillTaskTri is 1.
	/// </summary>
	void MissionTeachSkill()
	{
		if(Application.loadedLevelName == "mission_0" && callenemy.skillTaskTri ==1)
		{
			callenemy.skillTask ++;
		}

	}

	/// <summary>
	/// Faces the stick angle and walks forward at stick magnitude times p1_spd. Input is ignored
	/// during p1Skill3 and while voiceEvolution.stopMove or teachLock is set.
	/// </summary>
	void On_JoystickMove(MovingJoystick move)
	{
			if(!gameObject.GetComponent<Animation>().IsPlaying("p1Skill3") && voiceEvolution.stopMove == false && teachLock == false)
			{
				float joyAxis = move.Axis2Angle(true);

				transform.rotation = Quaternion.Euler(new Vector3(0,joyAxis,0));

				transform.Translate(Vector3.forward * move.joystickValue.magnitude * PlayerPrefs.GetFloat("p1_spd") * Time.deltaTime);	
				gameObject.GetComponent<Animation>().Play("p1Move");
					
				v2.GetComponent<Animation>().Play("p1v2Move");
				isMove = true;
				
				// mt reaches 1 after half a second of movement. The sound and shake then fire, and
				// mt restarts at 0.
				if(superMuscle)
				{
					mt += Time.deltaTime*2;
					if(mt >= 1)
					{
						mt = 0;
						musicControl.mCall = 20;
						cameraControl.shakeHit = 6;
					}
				}
			}
	}


	/// <summary>
	/// Returns both bodies to idle and lets auto-aim run again.
	/// </summary>
	void On_JoystickMoveEnd(MovingJoystick move)
	{

		gameObject.GetComponent<Animation>().Play("p1Idle");
		v2.GetComponent<Animation>().Play("p1v2Idle");
		isMove = false;
	}



	/// <summary>
	/// The handlers follow the enabled state, so a disabled p1Control receives no joystick input.
	/// </summary>
	void OnEnable()
	{
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}
	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;

	}
	/// <summary>
	/// Removing a handler that is not subscribed leaves the event unchanged, so after OnDisable
	/// these lines have no effect.
	/// </summary>
	void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;	
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}
}
