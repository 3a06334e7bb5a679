/*
 * Runs a boss as a state machine in FixedUpdate. It idles until p1 is within trackRange on the XZ
 * plane, then tracks it, and picks a close slam (Attack01) or a charged dash (Attack02) by
 * distance. It rests after enough dashes. Update keeps the height, animation speed, distance and
 * HP bar current; when HP reaches zero it grants exp and a key, sets the static isEnding and
 * destroys the boss. The slam enables atkTri, whose own script deals damage, while the dash deals
 * damage through OnCollisionStay.
 */
using UnityEngine;

public class boss01 : MonoBehaviour
{
    /// <summary>
    /// Static, so other scripts can read it without a boss reference; it is set to true when the
    /// boss dies.
    /// </summary>
    public static bool isEnding;

    // PRIVATE VARIABLES
    private float maxHP;
    private gameControl gameControl;

    private GameObject target;
    /// <summary>
    /// Starts as Idle, the enum's zero value.
    /// </summary>
    private StateType State;
    private float dis;
    private Vector3 dir;
    private Vector3 move;
    /// <summary>
    /// Charge counter for both attacks. Entering an attack sets it to 0.1 so the "&gt; 0" checks
    /// start counting. Attack01 counts physics steps and Attack02 counts seconds.
    /// </summary>
    private float atkPreTime;
    private float atkFixTime;
    private float CounterforceTime;
    /// <summary>
    /// Phase of the current attack: 0 charging, 1 striking or dashing, 2 recoiling after a dash hit
    /// the player.
    /// </summary>
    private int attackSwitch;
    /// <summary>
    /// isAtk is raised on every dash step so that OnCollisionStay turns contact with the player
    /// into isHit; Track clears both.
    /// </summary>
    private bool isHit;
    private bool isAtk;
    private bool tiredIsEnd;
    // 檢視面板
    public float HP= 100;
    private float trackRange= 30;
    private float trackSpeed= 10;
    public float attackDamage= 20;
    public float attackRange01 = 5;
    public float attackRange02 = 10;
    public float attackSpeed= 7;
    public float restTime = 4;
    public float attackPreTime01= 2;
    /// <summary>
    /// Attack01's charge length, counted in physics steps rather than seconds, unlike
    /// attackPreTime01.
    /// </summary>
    public float attackPreTime02= 50;
    private float Counterforce = 1;
    public float Hight = 2;
    /// <summary>
    /// Number of dashes before resting; each dash that hits or runs out adds one to restPoint.
    /// </summary>
    public int RestNeedPoint= 3;

    public GameObject atkTri;
    private Collider _atkTri;
    private int restPoint;
    private float restTime_;
    private UISlider hpSlider;
    public GameObject attack_pre;
    public GameObject attack_shot_1;
    public GameObject attack_shot_2;
    public GameObject attack_hit;
    public GameObject bossAttack;
    public GameObject dead;

    private enum StateType
    {
        Idle = 0,
        Track = 1,
        Attack01 = 2,
        Attack02 = 3,
        Rest = 4,
    }


    // ==================== 函式 ====================
    // 初始化
    void Start()
    {

        p1Control.enemyTemp.Add(transform);
        // p1AttackTri matches this exact name to apply player damage to the boss.
        this.gameObject.name = "boss01";
        // 尋找目標
        target = GameObject.Find("p1");
        _atkTri= atkTri.GetComponent<Collider>();
        maxHP = HP;
       
        // The HP bar must already exist under UI Root as boss01UI(Clone) when the boss starts.
        hpSlider = GameObject.Find("/UI Root/boss01UI(Clone)/boss01HP").GetComponent<UISlider>();
        
    }

    // 畫面更新
    void Update()
    {
        //鎖定Y軸
        transform.position = new Vector3(transform.position.x, 5, transform.position.z);
        //休息時減速
        if (this.GetComponent<Animation>().IsPlaying("boss01Tired") == true)
        {
            foreach (AnimationState st in GetComponent<Animation>())
            {
                st.speed = 0.1f;
            }
        }
        else
        {
            foreach (AnimationState st in GetComponent<Animation>())
            {
                st.speed = 0.25f;
            }
        }




        //算出自己與玩家的距離
        dis = Vector2.Distance(new Vector2(target.transform.position.x, target.transform.position.z), new Vector2(transform.position.x, transform.position.z));
        //血條演算
        hpSlider.value = HP / maxHP;
        //死亡清除
        if (HP <= 0)
        {
            // Destroy takes effect at the end of the frame, so the lines after it still run.
            gameControl.expTemp++;
            // Each kill adds one exp and one key through gameControl's static counters.
            gameControl.key++;
            p1Control.enemyTemp.Remove(transform);
            Destroy(gameObject);
            isEnding = true; 
        }
        // Only the yaw is kept, which removes any tilt that LookAt adds when the target and the
        // boss stand at different heights.
        transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
    }


    //方向與移動更新
    void FixedUpdate()
    {

        switch (State)
        {
            case StateType.Idle:


                // Idle() still runs in the step where the state changes, so tracking begins on the
                // next step.
                if(dis < trackRange)
                {
                    State = StateType.Track;
                }
                Idle();
                break;

            case StateType.Track:


                if(dis > trackRange)
                {
                    State = StateType.Idle;
                }
                // Entering an attack zeroes velocity and primes atkPreTime. Example: dis 3 gives
                // Attack01, dis 7 gives Attack02, and dis 12 keeps tracking; a distance of exactly
                // 5 matches neither branch.
                if (dis < attackRange01)
                {
                    GetComponent<Rigidbody>().velocity = Vector3.zero;

                    atkPreTime = 0.1F;
                    State = StateType.Attack01;
                }
                if (dis < attackRange02 && dis > attackRange01)
                {
                    GetComponent<Rigidbody>().velocity = Vector3.zero;

                    atkPreTime = 0.1F;
                    State = StateType.Attack02;
                }
                // Track() runs even after a state change above, which clears isHit and isAtk
                // before each new attack.
                Track();
                break;

            case StateType.Attack01:

                Attack01();

                break;
            case StateType.Attack02:

                Attack02();

                break;
            case StateType.Rest:

                Rest();
                break;
        }


    }

    void Idle()
    {
        
        GetComponent<Rigidbody>().velocity = Vector3.zero;

        //旋轉方向
        transform.LookAt(target.transform);
        GetComponent<Animation>().Play("boss01Idle");

    }
    void Track()
    {

        //設定朝向
        dir = target.transform.position - transform.position;
        dir.Normalize();
        transform.LookAt(target.transform);

        // move keeps its value after tracking ends and gives Attack02 its dash direction, the
        // heading of the last tracked step.
        move = dir * trackSpeed;
        GetComponent<Rigidbody>().AddForce(move, ForceMode.Force);
        GetComponent<Animation>().Play("boss01Idle");
        isHit = false;
        isAtk = false;
    }
    void Attack01()
    {      
        GetComponent<Animation>().Play("boss01Attack");
        // The counter grows by one per physics step from 0.1, so with attackPreTime02 at 50 the
        // slam fires on the 50th charging step.
        if(atkPreTime>0)
        atkPreTime+=1;
        if (atkPreTime >= attackPreTime02)
        {
            atkPreTime = 0;
            attackSwitch = 1;
            PlayerPrefs.SetFloat("dodgeRate", PlayerPrefs.GetFloat("dodgeRate") + 1);
        }

        if (attackSwitch == 1)
        {
            atkFixTime += 1;
            _atkTri.enabled = true;

            // atkFixTime is 1 only on the first striking step, so the effect, sound and camera
            // shake fire once per slam.
            if (atkFixTime < 2)
            {
                Object.Instantiate(bossAttack, atkTri.transform.position, Quaternion.identity);
                musicControl.mCall = 21;
                cameraControl.shakeHit = 7;
            }
            // The trigger stays on while atkFixTime runs from 1 to 20; on the 21st step it is
            // turned off and the boss returns to tracking.
            if (atkFixTime > 20)
            {
                _atkTri.enabled = false;
                atkPreTime = 0;
                atkFixTime = 0;
                attackSwitch = 0;
                State = StateType.Track;
            }
        }

    }
    void Attack02()
    {
        //蓄力預備
        if (atkPreTime > 0)
        {
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so this counts seconds.
			// Starting from 0.1 with attackPreTime01 at 2, the dash begins about 1.9 s later.
			atkPreTime += Time.deltaTime;
            attack_pre.SetActive(true);
			GetComponent<Animation>().Play("boss01Attack2");
        }


        //蓄力完畢開始衝刺
        if (atkPreTime >= attackPreTime01)
        {
            atkPreTime = 0;
            attackSwitch = 1;
            attack_pre.SetActive(false);
            attack_shot_1.GetComponent<ParticleSystem>().enableEmission = true;
            attack_shot_2.GetComponent<ParticleSystem>().enableEmission = true;
            musicControl.mCall = 28;
            PlayerPrefs.SetFloat("dodgeRate", PlayerPrefs.GetFloat("dodgeRate") + 1);
        }

        //衝刺階段計時器(給得剪時間)
        if (attackSwitch == 1)
        {
			atkFixTime += Time.deltaTime;
            isAtk = true;
            // Force is added on every step along move times attackSpeed; with trackSpeed 10 and
            // attackSpeed 7 that is a force of magnitude 70.
            GetComponent<Rigidbody>().AddForce(move * attackSpeed, ForceMode.Force);


            //碰到目標後受反作用力
            if (isHit == true)
            {
                // A hit stops the boss, knocks it back along -move, moves into the recoil phase
                // and counts toward rest.
                atkFixTime = 0;

                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(-move * Counterforce, ForceMode.Impulse);
                attackSwitch = 2;
                attack_shot_1.GetComponent<ParticleSystem>().enableEmission = false;
                attack_shot_2.GetComponent<ParticleSystem>().enableEmission = false;
                Object.Instantiate(attack_hit, target.transform.position, Quaternion.identity);
                restPoint += 1;
                PlayerPrefs.SetFloat("dodgeRate_son", PlayerPrefs.GetFloat("dodgeRate_son") + 1);
            }


            // After 0.5 s the dash brakes on each step; after 1 s it ends without a hit and still
            // counts toward rest.
            if (atkFixTime > 0.5f)
            {
                GetComponent<Rigidbody>().velocity = Vector3.zero;

                if (atkFixTime > 1)
                {
                    atkFixTime = 0f;
                    attackSwitch = 0;
                    attack_shot_1.GetComponent<ParticleSystem>().enableEmission = false;
                    attack_shot_2.GetComponent<ParticleSystem>().enableEmission = false;
                    State = StateType.Track;
                    restPoint += 1;
                }
            }
            //當衝到一定次數後休息
            if (restPoint >= RestNeedPoint)
            {
                // This check follows both ways a dash can end, so with RestNeedPoint 3 the third
                // dash sends the boss to Rest and overrides the Track or recoil state set above.
                State = StateType.Rest;
                attackSwitch = 0;
                isHit = false;
                isAtk = false;
            }
            
        }
        
        //被撞到的時間
        if (attackSwitch == 2)
        {
			// Recoil lasts just over one second before tracking resumes.
			CounterforceTime += Time.deltaTime;
            if (CounterforceTime > 1)
            {
                CounterforceTime = 0f;
                attackSwitch = 0;
                State = StateType.Track;
            }
        }

    }
    void Rest()
    {
        GetComponent<Animation>().Play("boss01Tired");

        // restPoint is cleared so the next round needs RestNeedPoint dashes again.
        restPoint = 0;
		restTime_ += Time.deltaTime;

        // With restTime 4 the boss stays tired for about 4 seconds, and Update slows the animation
        // to 0.1 while boss01Tired plays.
        if (restTime_ >= restTime)
        {
            restTime_ = 0;
            State = StateType.Track;
        }
    }


    // 碰撞
    void OnCollisionStay(Collision collision)
    {
        // Contact hurts only while isAtk is set. Clearing it here means repeated contact callbacks
        // deal damage once until the dash step sets isAtk again.
        if (collision.gameObject.tag == "Player" && isAtk == true)
        {
            isHit = true;
            isAtk = false;
            musicControl.mCall = 2;
            gameControl.hurt+=attackDamage;
            cameraControl.shakeHit = 1;
        }
    }
}
