/*
 * Runs a melee enemy that chases the object named p1 and strikes by briefly enabling the collider
 * on atkTri. Update pins its height, measures the ground-plane distance, updates the marker and
 * health bar and handles death. FixedUpdate uses that distance for an Idle, Track and Attack state
 * machine whose timers count physics steps rather than seconds. Animation goes either to this
 * object's Animation or, when body is set, to the ai02fixani on body through its a102fixAni value.
 */
using UnityEngine;

public class ai02 : MonoBehaviour {
	
	private float maxHP;
	public float HP = 100;

	private float trackRange = 30;
	private float trackSpeed = 13;

	private float attackRange = 2;
	/// <summary>
	/// Wind-up length in physics steps, not seconds.
	/// </summary>
	private float attackPreTime = 50;

	public float Hight = 2;

	public float aniSpeed = 1;
	
	private gameControl gameControl;
	
	private GameObject target;
	private enum StateType {Idle, Track, Attack}
	private StateType State;
	
	public GameObject atkTri;
	private Collider _atkTri;
	
	
	private float dis;
	private Vector3 dir;
	private Vector3 move;
	
	private float atkPreTime;
	private float atkFixTime;
	private int attackSwitch;
	
	private GameObject hpPanel;
	private GameObject _hpPanel;
	private UISlider _hpSlider;
	private GameObject Mark;
	private GameObject _Mark;
	
	private GameObject dead;
	
	private GameObject hpBall;
	private GameObject spBall;
	
	public GameObject body;
	/// <summary>
	/// Set only when body is assigned. Every animation call checks body first, so fixani is used
	/// only in that case.
	/// </summary>
	private ai02fixani fixani;
	
	// Use this for initialization
	void Start () {
		if(body != null) {
			fixani = body.GetComponent<ai02fixani>();
		}
		
		
		p1Control.enemyTemp.Add(this.transform);
		
		this.gameObject.name = "ai02";
		
		target = GameObject.Find("p1");
		
		_atkTri = atkTri.GetComponent<Collider>();
		
		Mark = Resources.Load("enemy/enemyMark") as GameObject;
		_Mark = Instantiate(Mark, this.transform.position, this.transform.rotation) as GameObject;
		
		maxHP = HP;
		
		hpPanel = Resources.Load("enemy/enemyHpPanel") as GameObject;
		_hpPanel = Instantiate(hpPanel, this.transform.position, this.transform.rotation) as GameObject;
		_hpSlider = _hpPanel.GetComponentInChildren<UISlider>();
		
		hpBall = Resources.Load("enemy/hpBall") as GameObject;
		
		spBall = Resources.Load("enemy/spBall") as GameObject;
		
		dead = Resources.Load("enemy/enemyDeath") as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Height is locked at 0.44 every frame.
		transform.position = new Vector3(transform.position.x, 0.44f, transform.position.z);
		
		// When a separate body is set, ai02fixani applies the clip speed instead.
		if(body == null) {
			
			foreach (AnimationState state in GetComponent<Animation>()){
				state.speed = aniSpeed;
			}
		}
		
		//取得距離（限定平面Ｘ軸Ｚ軸）
		dis = Vector2.Distance(new Vector2(target.transform.position.x, target.transform.position.z), new Vector2(this.transform.position.x, this.transform.position.z));
		
		_Mark.transform.position = new Vector3(this.transform.position.x - 0.5f,this.transform.position.y + Hight, this.transform.position.z);
		_Mark.transform.rotation = Camera.main.transform.rotation;
		_Mark.transform.localScale = new Vector2( 2.3f, 2.3f);
		
		
		_hpPanel.transform.position = new Vector3(this.transform.position.x - 0.3f, this.transform.position.y + Hight, this.transform.position.z);
		_hpPanel.transform.rotation = Camera.main.transform.rotation;
		_hpPanel.transform.localScale = new Vector2(4, 4);
		_hpSlider.value = HP / maxHP;
		
		// A kill gives 2 exp on the mission_2 levels and 1 elsewhere, plus a key, then drops one
		// hpBall and three spBall.
		if(HP <= 0) {
			
			if(Application.loadedLevelName == "mission_2" || Application.loadedLevelName == "mission_2_2" || Application.loadedLevelName == "mission_2_3") {
				gameControl.expTemp += 2;
			}
			
			else {
				
				gameControl.expTemp ++;
			}
			
			gameControl.key ++;
			
			Instantiate(dead, new Vector3(transform.position.x, 1.8f, transform.position.z), Quaternion.identity);
			
			p1Control.enemyTemp.Remove(this.transform);
			Destroy(_Mark);
			Destroy(_hpPanel);
			Destroy(gameObject);

			// On mission_0, the skill task's progress picks what the tutorial spawner does next.
			if(Application.loadedLevelName == "mission_0") {
				// For example, skillTask 2 with skillTaskTri 1 sets callEnemy to 1, skillTask 3 or
				// more sets 0, and any other case sets 3.
				if(callenemy.skillTask < 3 && callenemy.skillTaskTri == 1)
				{
					callenemy.callEnemy = 1;
				}

				else if(callenemy.skillTask >= 3) {

					callenemy.callEnemy = 0;
				}

				else{
					
					callenemy.callEnemy = 3;
				}
			}

			
			musicControl.mCall = 6;
			
			cameraControl.shakeHit = 1;
				
			Instantiate(hpBall, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity);
			Instantiate(spBall, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity);
			Instantiate(spBall, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity);
			Instantiate(spBall, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity);
		}
	}
	
	void FixedUpdate () {
		switch (State) {
			case StateType.Idle:
				if (dis < trackRange) {
					State = StateType.Track;
				}
				
				Idle();
				break;      
			
			
			case StateType.Track:
				if (dis > trackRange) {
					State = StateType.Idle;
				}
				
				// Track still runs on the switching step, so a force toward the target is added
				// right after velocity is zeroed.
				if (dis < attackRange) {
					
					//stop
					this.GetComponent<Rigidbody>().velocity = Vector3.zero;
					
					atkPreTime = 0.1f;
					
					State = StateType.Attack;
				}
				
				Track();
				break;
			
			
			case StateType.Attack:
				Attack();
				break;
		}
	}
	
	
	void Idle(){
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		
		//看向目標
		transform.LookAt(target.transform);
		
		if(body == null) {
			GetComponent<Animation>().Play("a102Walk");
		}
		
		else {
			// Writing 1 makes ai02fixani play the walk clip in its own Update.
			fixani.a102fixAni = 1;
		}
	}
	
	
	void Track () {
		//移動方向（終點 減 起點）
		dir = target.transform.position - this.transform.position;
		
		//向量正規化(固定爲單位向量)
		dir.Normalize();
		
		//看向目標
		transform.LookAt(target.transform);
		
		//使用速度乘上方向來移動
		move = dir * trackSpeed;
		GetComponent<Rigidbody>().AddForce(move, ForceMode.Force);
		
		
		
		if(body == null) {
			GetComponent<Animation>().Play("a102Walk");
		}
		
		else {
			fixani.a102fixAni = 1;
		}
	}
	
	
	void Attack () {
		
		//atk pre
		if(atkPreTime > 0) {
			// Counts one per physics step from 0.1. With attackPreTime 50, the attack clip plays
			// once the value passes 35 (step 35) and the strike starts on step 50.
			atkPreTime ++;
		}
		
		if(atkPreTime > attackPreTime - 15) {
			if(body == null) {
				GetComponent<Animation>().Play("a102Attack");
			}
		
		
			else {
				fixani.a102fixAni = 2;
			}
		}
		
		// atkPreTime returns to 0 and stops counting until the next entry into Attack seeds it
		// again.
		if(atkPreTime >= attackPreTime) {
			atkPreTime = 0;
			
			attackSwitch = 1;
			
			PlayerPrefs.SetFloat("dodgeRate", PlayerPrefs.GetFloat("dodgeRate") + 1);
		}
		
		
		
		//atk start
		if(attackSwitch == 1) {	
			atkFixTime ++;
			
			// The trigger stays enabled for 21 steps, until atkFixTime exceeds 20. It then turns
			// off and the enemy returns to Idle rather than Track.
			_atkTri.enabled = true;
			
			if(atkFixTime > 20) {
				_atkTri.enabled = false;
				
				atkPreTime = 0;
				atkFixTime = 0;
				attackSwitch = 0;
			
				State = StateType.Idle;
			}
		}
	}
	
	
	/// <summary>
	/// atkPreTime of 1 restarts the wind-up almost from the beginning, with the trigger off.
	/// </summary>
	public void Interrupt() {
		// State is left unchanged. If a strike was under way, the trigger turns off here and the
		// following Attack steps run a new wind-up.
		_atkTri.enabled = false;
		atkPreTime = 1;
		atkFixTime = 0;
		attackSwitch = 0;
	}
}
