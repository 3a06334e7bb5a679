/*
 * Runs a ranged enemy that backs away from the object named p1 and fires by spawning the
 * ai03BallPar prefab. Update pins its height at 2, measures the ground-plane distance, updates the
 * marker and health bar and handles death. FixedUpdate drives an Idle, Back and Attack state
 * machine from that distance. Back flees the target and forces an attack after three seconds of
 * fleeing, and Attack's wind-up and recovery count physics steps. Animation goes to this object's
 * Animation or, when body is set, to its ai03fixani through a103fixAni.
 */
using UnityEngine;

public class ai03 : MonoBehaviour {
	
	private float maxHP;
	
	public bool itBoss;
	private GameObject atkBall;
	
	public float HP = 100;
	/// <summary>
	/// Inside this distance the enemy retreats.
	/// </summary>
	public float backRange = 15;
	public float backSpeed = 13;
	
	public float attackRange = 2;
	/// <summary>
	/// Wind-up length in physics steps.
	/// </summary>
	public float attackPreTime = 100;
	
	public float Hight = 2;
	
	public float aniSpeed = 1;
	
	private gameControl gameControl;
	
	private GameObject target;
	private enum StateType {Idle, Back, Attack}
	private StateType State;
	
	private float dis;
	private Vector3 dir;
	private Vector3 move;
	
	private float atkPreTime;
	private float atkFixTime;
	private int attackSwitch;
	/// <summary>
	/// Seconds spent retreating. Idle and every Attack step reset it.
	/// </summary>
	private float cantBackTime;
	
	private Vector3 tempPos;
	
	private GameObject hpPanel;
	private GameObject _hpPanel;
	private UISlider _hpSlider;
	private GameObject Mark;
	private GameObject _Mark;
	
	private GameObject dead;
	
	public GameObject attackPre;
	
	private GameObject hpBall;
	private GameObject spBall;
	
	public GameObject body;
	private ai03fixani fixani;
	
	// Use this for initialization
	void Start () {
		if(body != null) {
			fixani = body.GetComponent<ai03fixani>();
		}
		
		p1Control.enemyTemp.Add(this.transform);
		
		this.gameObject.name = "ai03";
		
		target = GameObject.Find("p1");
		
		Mark = Resources.Load("enemy/enemyMark") as GameObject;
		_Mark = Instantiate(Mark, this.transform.position, this.transform.rotation) as GameObject;
		
		maxHP = HP;
		
		hpPanel = Resources.Load("enemy/enemyHpPanel") as GameObject;
		_hpPanel = Instantiate(hpPanel, this.transform.position, this.transform.rotation) as GameObject;
		_hpSlider = _hpPanel.GetComponentInChildren<UISlider>();
		
		hpBall = Resources.Load("enemy/hpBall") as GameObject;
		
		spBall = Resources.Load("enemy/spBall") as GameObject;
		
		atkBall = Resources.Load("enemy/ai03BallPar") as GameObject;
		
		dead = Resources.Load("enemy/enemyDeath") as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position = new Vector3(transform.position.x, 2, transform.position.z);
		
		// Aim point at the same height of 2, so facing only turns horizontally.
		tempPos = new Vector3(target.transform.position.x, 2, target.transform.position.z);
		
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
		
		if(HP <= 0) {
			// A kill gives 2 exp, or 7 for a boss, plus a key and the same one hpBall and three
			// spBall drops.
			if(itBoss == false) {
				gameControl.expTemp += 2;
			} 
			
			else {
				
				gameControl.expTemp += 7;
			}
			
			gameControl.key ++;
			
			Instantiate(dead, new Vector3(transform.position.x, 2, transform.position.z), Quaternion.identity);
			
			
			p1Control.enemyTemp.Remove(this.transform);
			Destroy(_Mark);
			Destroy(_hpPanel);
			Destroy(gameObject);
			
			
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
				// The in-band attack test passes only when attackRange is set above backRange.
				// With the defaults of 15 and 2, Back's three-second timer is the way into Attack.
				if (dis < backRange) {
					State = StateType.Back;
				}
				
				if(dis > backRange && dis < attackRange) {
					//stop
					this.GetComponent<Rigidbody>().velocity = Vector3.zero;
					
					atkPreTime = 0.1f;
					
					State = StateType.Attack;
				}
				
				Idle();
				break;  
			
			
			case StateType.Back:
				// Leaves Back only once the target is beyond both ranges.
				if (dis > backRange && dis > attackRange) {
					State = StateType.Idle;
				}
				
				if(dis > backRange && dis < attackRange) {
					//stop
					this.GetComponent<Rigidbody>().velocity = Vector3.zero;
					
					atkPreTime = 0.1f;
					
					State = StateType.Attack;
				}
				
				Back();
				break;
			
			
			case StateType.Attack:
				Attack();
				break;
		}
	}
	
	
	void Idle(){
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		cantBackTime = 0;	
		
		
		if(body == null) {
			GetComponent<Animation>().Play("a103Walk");
		}
		
		else {
			fixani.a103fixAni = 1;
		}
	}
	
	
	void Back () {
		//移動方向（終點 減 起點）
		dir = target.transform.position - this.transform.position;
		
		//向量正規化(固定爲單位向量)
		dir.Normalize();
		
		//看向目標
		transform.LookAt(tempPos);
		
		//使用速度乘上方向來移動
		move = dir * backSpeed * -1;
		// The -1 reverses dir, so the force pushes away from the target at backSpeed.
		GetComponent<Rigidbody>().AddForce(move, ForceMode.Force);
		
		cantBackTime += Time.deltaTime;
		// After 3 seconds of continuous retreat, it starts a wind-up even if the target is still
		// close.
		if(cantBackTime >= 3) {
			cantBackTime = 0;
			
			atkPreTime = 0.1f;
		
			State = StateType.Attack;
		}
		
		if(body == null) {
			GetComponent<Animation>().Play("a103Walk");
		}
		
		else {
			fixani.a103fixAni = 1;
		}
	}
	
	
	void Attack () {
		
		transform.LookAt(tempPos);
		
		//atk pre
		if(atkPreTime > 0) {
			// Counts one per step from 0.1. With attackPreTime 100, the charge object and
			// pre-attack clip show from step 20 and the shot fires on step 100.
			atkPreTime ++;
		}
		
		if(atkPreTime > attackPreTime - 80) {
			attackPre.SetActive(true);
		
			if(body == null) {
				GetComponent<Animation>().Play("a103AttackPre");
			}
		
		
			else {
				fixani.a103fixAni = 3;
			}
		}
		
		if(atkPreTime >= attackPreTime) {
			attackPre.SetActive(false);
			
			// The ball is spawned at this enemy's own position, and its behaviour after that comes
			// from the loaded prefab.
			Instantiate(atkBall, this.transform.position, Quaternion.identity);
			
			musicControl.mCall = 4;
			
			atkPreTime = 0;
			
			attackSwitch = 1;
			
			if(body == null) {
				GetComponent<Animation>().Play("a103Attack");
			}
		
			else {
				fixani.a103fixAni = 2;
			}
			
			PlayerPrefs.SetFloat("dodgeRate", PlayerPrefs.GetFloat("dodgeRate") + 1);
		}
		
		
		
		//atk start
		if(attackSwitch == 1) {	
			atkFixTime ++;
			
			// Recovery lasts 26 steps, counting the firing step, and then the enemy returns to
			// Idle.
			if(atkFixTime > 25) {
				
				atkPreTime = 0;
				atkFixTime = 0;
				attackSwitch = 0;
			
				State = StateType.Idle;
			}
		}
		
		// Clearing this on every Attack step means the next Back starts its three-second count
		// from zero.
		cantBackTime = 0;
	}
}
