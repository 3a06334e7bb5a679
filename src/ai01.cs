/*
 * Runs a melee enemy that stands still, chases the object named p1 with physics forces, and lunges
 * at it. Update pins the height, measures the ground-plane distance dis, keeps the marker and
 * health bar above the enemy and handles death. FixedUpdate reads that dis to drive an Idle, Track
 * and Attack state machine. The attack has a timed wind-up, then a forward push that ends on
 * contact or after one second, and on contact a recoil phase. OnCollisionStay and Track share the
 * isAtk and isHit flags with Attack, and Interrupt lets other code reset a non-boss wind-up.
 */
using UnityEngine;

public class ai01 : MonoBehaviour {
	/// <summary>
	/// Set once in Start from the inspector HP, so the health bar can show HP as a fraction.
	/// </summary>
	private float maxHP;
	
	public bool itBoss;
	public float HP = 100;
	private float trackRange = 30;
	private float trackSpeed = 10;
	public float attackDamage = 40;
	public float attackRange = 5;
	public float attackSpeed = 7;
	/// <summary>
	/// Wind-up length in seconds. atkPreTime counts up to it from 0.1, so a fresh wind-up lasts
	/// about 1.9 seconds.
	/// </summary>
	private float attackPreTime = 2;
	/// <summary>
	/// Scales the recoil impulse on a hit. With move at trackSpeed 10, the impulse has magnitude
	/// 10, directed away from where the enemy was heading.
	/// </summary>
	private float Counterforce = 1;
	
	public float fixY = 0.5f;
	
	public float Hight = 2;
	
	private gameControl gameControl;
	
	private GameObject target;
	private enum StateType {Idle, Track, Attack}
	private StateType State;
	
	private float dis;
	private Vector3 dir;
	private Vector3 move;
	
	/// <summary>
	/// Seconds into the wind-up. 0 means no wind-up is running, and any positive value keeps it
	/// advancing.
	/// </summary>
	private float atkPreTime;
	private float atkFixTime;
	private float CounterforceTime;
	/// <summary>
	/// Attack phase: 0 is wind-up or none, 1 is the lunge and 2 is the recoil after a hit.
	/// </summary>
	private int attackSwitch;
	/// <summary>
	/// isAtk marks the lunge as able to deal damage, and isHit records that a collision landed it.
	/// Track and Interrupt clear both.
	/// </summary>
	private bool	isHit;
	private bool	isAtk;
	
	/// <summary>
	/// Target position at this enemy's locked height, so LookAt turns it only around the vertical
	/// axis.
	/// </summary>
	private Vector3 tempPos;
	
	private GameObject hpPanel;
	private GameObject _hpPanel;
	private UISlider _hpSlider;
	private GameObject Mark;
	private GameObject _Mark;
	
	public GameObject attack_pre;
	
	public GameObject attack_shot_1;
	
	public GameObject attack_shot_2;
	
	public GameObject attack_shot_3;
	
	public GameObject attack_hit;
	
	private GameObject dead;
	
	private GameObject hpBall;
	private GameObject spBall;
	
	// Use this for initialization
	void Start () {
		this.gameObject.name = "ai01";
		
		p1Control.enemyTemp.Add(this.transform);
		
		// Fetched once. Every Update and FixedUpdate reads its position, so a p1 object must exist
		// when this starts.
		target = GameObject.Find("p1");
		
		Mark = Resources.Load("enemy/enemyMark") as GameObject;
		// The marker and health panel are separate scene objects, so Update moves them every frame
		// and the death path destroys them explicitly.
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
		
		// Pins the height to fixY every frame, so forces only move the enemy across the ground
		// plane.
		transform.position = new Vector3(transform.position.x, fixY, transform.position.z);
		
		tempPos = new Vector3(target.transform.position.x, fixY, target.transform.position.z);
		
		
		foreach (AnimationState state in GetComponent<Animation>()){
			state.speed = 0.25f;
		}
		
		
		//取得距離（限定平面Ｘ軸Ｚ軸）
		dis = Vector2.Distance(new Vector2(target.transform.position.x, target.transform.position.z), new Vector2(this.transform.position.x, this.transform.position.z));
		
		// Placed Hight above the enemy and given the main camera's rotation, so it faces the
		// screen.
		_Mark.transform.position = new Vector3(this.transform.position.x - 0.5f,this.transform.position.y + Hight, this.transform.position.z);
		_Mark.transform.rotation = Camera.main.transform.rotation;
		_Mark.transform.localScale = new Vector2( 2.3f, 2.3f);
		
		
		_hpPanel.transform.position = new Vector3(this.transform.position.x - 0.3f, this.transform.position.y + Hight, this.transform.position.z);
		_hpPanel.transform.rotation = Camera.main.transform.rotation;
		_hpPanel.transform.localScale = new Vector2(4, 4);
		// For example, HP 60 with maxHP 100 shows the bar at 0.6.
		_hpSlider.value = HP / maxHP;
		
		// Destroy takes effect at the end of the frame, so the drops below can still read this
		// transform's position.
		if(HP <= 0) {
			// A non-boss kill gives 2 exp on the three mission_2 levels and 1 elsewhere, and a
			// boss kill gives 5. Both add a key and drop one hpBall and three spBall at height 3.
			if(itBoss == false) {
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
				
				
				musicControl.mCall = 6;
				
				cameraControl.shakeHit = 1;
				
				Instantiate(hpBall, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity);
				Instantiate(spBall, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity);
				Instantiate(spBall, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity);
				Instantiate(spBall, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity);
			} 
			
			
			else {
				
				gameControl.expTemp += 5;
				
				gameControl.key ++;
				
				Instantiate(dead, new Vector3(transform.position.x, 1.8f, transform.position.z), Quaternion.identity);
				
				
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
	}
	
	void FixedUpdate () {
		// dis is written by Update, so each physics step acts on the distance from the latest
		// frame.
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
				
				// Entering Attack seeds atkPreTime at 0.1 so the wind-up starts counting. Track
				// still runs once after the switch, which refreshes move and clears isHit and
				// isAtk before the attack uses them.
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
		transform.LookAt(tempPos);
		
		GetComponent<Animation>().Play("a101IdleWalk");
	}
	
	
	/// <summary>
	/// dir includes the height difference before it is normalized. The height pin in Update then
	/// removes any vertical movement.
	/// </summary>
	void Track () {
		//移動方向（終點 減 起點）
		dir = target.transform.position - this.transform.position;
		
		//向量正規化(固定爲單位向量)
		dir.Normalize();
		
		//看向目標
		transform.LookAt(tempPos);
		
		//使用速度乘上方向來移動
		move = dir * trackSpeed;
		GetComponent<Rigidbody>().AddForce(move, ForceMode.Force);
		
		
		
		GetComponent<Animation>().Play("a101IdleWalk");
		

		
		isHit = false;
		isAtk = false;
	}
	
	
	void Attack () {
		
		
		//atk pre
		if(atkPreTime > 0) {
			// While the wind-up runs, the charge particles emit and the attack clip plays.
			atkPreTime += Time.deltaTime;
			
			attack_pre.GetComponent<ParticleSystem>().enableEmission = true;
			
			GetComponent<Animation>().Play("a101Attack");
		}
		
		// At the end of the wind-up, emission moves to the three shot emitters, sound 4 plays and
		// the attack is counted in the dodgeRate preference. atkPreTime goes back to 0 so the
		// wind-up branch stops.
		if(atkPreTime >= attackPreTime) {
			atkPreTime = 0;
			
			attackSwitch = 1;
			
			attack_pre.GetComponent<ParticleSystem>().enableEmission = false;
			
			attack_shot_1.GetComponent<ParticleSystem>().enableEmission = true;
			
			attack_shot_2.GetComponent<ParticleSystem>().enableEmission = true;
			
			attack_shot_3.GetComponent<ParticleSystem>().enableEmission = true;
			
			musicControl.mCall = 4;
			
			PlayerPrefs.SetFloat("dodgeRate", PlayerPrefs.GetFloat("dodgeRate") + 1);
		}
		
		
		
		//atk start
		
		if(attackSwitch == 1) {
			
			atkFixTime += Time.deltaTime;
			
			isAtk = true;
			
			// The lunge force is move from the last Track step times attackSpeed. With the
			// defaults of 10 and 7, that is a force of 70 each step.
			GetComponent<Rigidbody>().AddForce(move * attackSpeed, ForceMode.Force);
			
			
			// A hit stops the body, knocks it back opposite move, spawns the hit effect at the
			// target, counts the hit in dodgeRate_son and moves to the recoil phase.
			if(isHit) {
				atkFixTime = 0;
				//stop
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				GetComponent<Rigidbody>().AddForce(-move * Counterforce, ForceMode.Impulse);
				
				attackSwitch = 2;
				
				attack_shot_1.GetComponent<ParticleSystem>().enableEmission = false;
				attack_shot_2.GetComponent<ParticleSystem>().enableEmission = false;
				attack_shot_3.GetComponent<ParticleSystem>().enableEmission = false;
				
				
				Instantiate(attack_hit, target.transform.position, Quaternion.identity);
				
				PlayerPrefs.SetFloat("dodgeRate_son", PlayerPrefs.GetFloat("dodgeRate_son") + 1);
			}
			
			// Without a hit, the enemy pushes for half a second and then holds still. At one
			// second it returns to Track with the emitters off.
			if(atkFixTime > 0.5f) {
				GetComponent<Rigidbody>().velocity = Vector3.zero;
			
			
				if(atkFixTime > 1) {
					atkFixTime = 0;
					
					attackSwitch = 0;
					State = StateType.Track;
					
					attack_shot_1.GetComponent<ParticleSystem>().enableEmission = false;
					attack_shot_2.GetComponent<ParticleSystem>().enableEmission = false;
					attack_shot_3.GetComponent<ParticleSystem>().enableEmission = false;
				}
				
			}
		}
		
		
		
		//Counterforce
		
		if(attackSwitch == 2) {
			
			CounterforceTime += Time.deltaTime;
		
			if(CounterforceTime > 1) {
				CounterforceTime = 0;
			
				State = StateType.Idle;
				
				attackSwitch = 0;
			}
		}
	}
	
	
	/// <summary>
	/// Setting atkPreTime to 1 resumes the wind-up partway in, so with attackPreTime 2 about one
	/// second remains. State is left unchanged.
	/// </summary>
	public void Interrupt() {
		if(itBoss == false) {
			atkPreTime = 1;
			atkFixTime = 0;
			CounterforceTime = 0;
			attackSwitch = 0;
			isHit = false;
			isAtk = false;
			
			attack_pre.GetComponent<ParticleSystem>().enableEmission = false;
			attack_shot_1.GetComponent<ParticleSystem>().enableEmission = false;
			attack_shot_2.GetComponent<ParticleSystem>().enableEmission = false;
			attack_shot_3.GetComponent<ParticleSystem>().enableEmission = false;
		}
	}
	
	
	void OnCollisionStay(Collision collision){
		// isAtk is cleared on the first contact, so each lunge adds attackDamage to
		// gameControl.hurt only once.
		if(collision.gameObject.tag == "Player" && isAtk == true) {
		 	isHit = true;
			isAtk = false;
		 	
		 	gameControl.hurt += attackDamage;
		}
	}
}
