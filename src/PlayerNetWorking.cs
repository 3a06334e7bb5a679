/*
 * Keeps one player avatar in step between the clients in a Photon room. The owning client copies
 * its p1Control state into the send fields, and OnPhotonSerializeView writes them together with
 * position and rotation. On the other client the same method reads them into the receive fields,
 * and Update moves the avatar toward them and drives its animation, particles and overhead hp bar.
 * Level, dealt damage and death go to the other players by RPC instead of through the stream.
 */
using UnityEngine;

public class PlayerNetWorking : Photon.MonoBehaviour
{
	p1Control p1control;
	
	cameraControl cameracontrol;
	
	/// <summary>
	/// These hold the latest position and rotation read from the stream; only the remote copy moves
	/// toward them.
	/// </summary>
	Vector3 correctPlayerPos = Vector3.zero;
	Vector3 correctPlayerRot = Vector3.zero;
	
	string sendAniName = string.Empty;
	string receiveAniName = string.Empty;
	
	bool sendSkill1;
	bool sendSkill2;
	bool sendSkill3;
	
	bool receiveSkill1;
	bool receiveSkill2;
	bool receiveSkill3;
	
	float sendHP = 1;
	float receiveHP = 1;
	
	float sendMaxHP = 1;
	float receiveMaxHP = 1;
	
	UISlider hpSlider;
	string playerName;
	UILabel mineName;
	UILabel otherName;
	
	UILabel otherLevel;
	int otherLevelValue;
	
	/// <summary>
	/// Damage this client dealt, set from outside this class; the owner's Update sends it once as a
	/// Damage RPC and then resets it to 0.
	/// </summary>
	public static float networkingHurt;
	
	public GameObject s1;
	GameObject s1_2;
	public GameObject s2;
	public GameObject s2_2;

	GameObject s3;
	
	GameObject sSmoke;
	
	GameObject deadPar;
	
	/// <summary>
	/// This keeps the Dead RPC to a single send, even though hp stays at or below 0 over many
	/// frames.
	/// </summary>
	bool deadCommand;
	
	void Awake()
	{
		playerName = photonView.owner.name;
		
		correctPlayerPos = transform.position;
		correctPlayerRot = transform.eulerAngles;
		
		cameracontrol = GameObject.Find("Main Camera").GetComponent<cameraControl>();
		p1control = GetComponent<p1Control>();
		
		//isMine
		if(photonView.isMine == true)
		{
			cameracontrol.target = this.gameObject;
			
			mineName = GameObject.Find("/UI Root/mineName").GetComponent<UILabel>();
			
			mineName.text = playerName;
		}
		else
		{
			// The remote copy drops p1Control, so its transform comes only from the stream.
			Destroy(p1control);
			
			// Owner name plus view id makes the remote object's name differ from p1, and the Dead
			// RPC checks that name before destroying the object.
			this.gameObject.name = photonView.owner.name + photonView.viewID;
			
			hpSlider = GameObject.Find("/UI Root/hpPanel").GetComponent<UISlider>();
			
			otherName = GameObject.Find("/UI Root/hpPanel/otherName").GetComponent<UILabel>();
			otherLevel = GameObject.Find("/UI Root/hpPanel/level").GetComponent<UILabel>();
			
			
			otherName.text = playerName;
			
			s3 = Resources.Load("p1Skill3") as GameObject;
			
			sSmoke = Resources.Load("skillSmoke") as GameObject;
			
			deadPar = Resources.Load("enemy/enemyDeath") as GameObject;
		}
	}
	
	void Update()
	{
	float smooth = 5;

		if(!photonView.isMine)
		{
			otherLevel.text = "Lv." + otherLevelValue;
			
			// receiveMaxHP starts at 1, so the ratio is defined before the first update arrives;
			// for example, 30 of 120 shows the bar a quarter full.
			hpSlider.value = receiveHP/receiveMaxHP;
			
			hpSlider.gameObject.transform.position = new Vector3(transform.position.x-0.6f,transform.position.y + 2.5f,transform.position.z);
			hpSlider.gameObject.transform.rotation = Camera.main.transform.rotation;
			hpSlider.gameObject.transform.localScale = new Vector2(6,6);
			// Lerp by deltaTime times 5 closes about a twelfth of the gap per frame at 60 fps,
			// which smooths the motion between stream updates; rotation snaps instead.
			transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * smooth);
			transform.eulerAngles = correctPlayerRot;
			
			// A received clip does not cut off p1Skill3 while that clip is still playing.
			if(receiveAniName.Length > 0 && !GetComponent<Animation>().IsPlaying("p1Skill3"))
			{
				GetComponent<Animation>().Play(receiveAniName);
			}

			//移動か技(怪力)か変身かによってアニメーション速度調整
			if (GetComponent<Animation>().IsPlaying("p1Move"))
			{
				foreach (AnimationState ritem in GetComponent<Animation>())
				{
					ritem.speed = 2;
				}
			}
			else if (GetComponent<Animation>().IsPlaying("p1Skill3"))
			{
				foreach (AnimationState ritem in GetComponent<Animation>())
				{
					ritem.speed = 0.8f;
				}
			}
			else if (GetComponent<Animation>().IsPlaying("p1Evo"))
			{
				foreach (AnimationState ritem in GetComponent<Animation>())
				{
					ritem.speed = 0.5f;
				}
			}
			else
			{
				foreach (AnimationState ritem in GetComponent<Animation>())
				{
					ritem.speed = 1;
				}
			}
			
			if(receiveSkill1)
			{
				s1.GetComponent<ParticleSystem>().enableEmission = true;
			}
			else
			{
				s1.GetComponent<ParticleSystem>().enableEmission = false;
			}
			
			if(receiveSkill2)
			{
				s2.GetComponent<ParticleSystem>().enableEmission = true;
				s2_2.GetComponent<ParticleSystem>().enableEmission = true;
			}
			else
			{
				s2.GetComponent<ParticleSystem>().enableEmission = false;
				s2_2.GetComponent<ParticleSystem>().enableEmission = false;
			}
			
			if(receiveSkill3)
			{
				// The remote copy spawns the smoke and the skill 3 effect, then clears the flag;
				// it fires once for each stream update that carries true.
				PhotonNetwork.Instantiate(sSmoke.name, transform.position, Quaternion.identity, 0);
				PhotonNetwork.Instantiate(s3.name, transform.position, Quaternion.identity, 0);
				
				receiveSkill3 = false;
			}
		}
		else
		{
				sendHP = p1control.hp;
				sendMaxHP = PlayerPrefs.GetFloat("p1_hp");
				
				// The level RPC goes out every frame, not only when the level changes.
				photonView.RPC("PlayerLevel", PhotonTargets.Others, PlayerPrefs.GetInt("p1_lv"));
				
				sendAniName = p1control.aniName;
			
			sendSkill1 = p1control.nowSkill1;
			sendSkill2 = p1control.nowSkill2;
			sendSkill3 = p1control.nowSkill3;
			
			if(p1control.hp <= 0 && !deadCommand)
			{
				deadCommand = true;
				
				// Dead goes to the other players only; this client removes its own name label.
				photonView.RPC("Dead", PhotonTargets.Others, true);
				
				Destroy(mineName.gameObject);
				
			}
			
			if(networkingHurt != 0)
			{
				photonView.RPC("Damage", PhotonTargets.Others, networkingHurt); 
				
				networkingHurt = 0;
			}
		}
	}
	
	[RPC]
    void PlayerLevel(int gotLevel)
    {
		otherLevelValue = gotLevel;
	}
	
	[RPC]
    void Damage(float gotDamage)
    {
		if(gotDamage != 0)
		{
			// The received amount is handed to gameControl.hurt on the receiving client.
			gameControl.hurt = gotDamage; 
			
			gotDamage = 0;
		}
    }
	
	[RPC]
    void Dead(bool isDead)
	{
		if(isDead)
		{
			// Moving the bar to 100,100,100 takes it out of view instead of destroying the shared
			// UI object.
			hpSlider.gameObject.transform.position = new Vector3(100,100,100);
			
			musicControl.mCall = 6;	
			cameraControl.shakeHit = 1;
			
			// The death effect and destroy apply only to an object not named p1, such as a remote
			// copy renamed in Awake.
			if(this.name != "p1")
			{
				Instantiate(deadPar, transform.position, Quaternion.identity);
				Destroy(this.gameObject);
			}
		}
	}
	
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{	
		// The read order must match the write order exactly: position, rotation, animation name,
		// skills 1 to 3, hp, max hp. Any new field goes at the same place in both branches.
		if(stream.isWriting)
		{
			stream.SendNext(transform.position);
			stream.SendNext(transform.eulerAngles);
			stream.SendNext(sendAniName);
			
			stream.SendNext(sendSkill1);
			stream.SendNext(sendSkill2);
			stream.SendNext(sendSkill3);
			
			stream.SendNext(sendHP);
			stream.SendNext(sendMaxHP);
		}
		else
		{
			this.correctPlayerPos = (Vector3)stream.ReceiveNext();
			this.correctPlayerRot = (Vector3)stream.ReceiveNext();
			this.receiveAniName = (string)stream.ReceiveNext();
			
			receiveSkill1 = (bool)stream.ReceiveNext();
			receiveSkill2 = (bool)stream.ReceiveNext();
			receiveSkill3 = (bool)stream.ReceiveNext();
			
			receiveHP = (float)stream.ReceiveNext();
			receiveMaxHP = (float)stream.ReceiveNext();
		}
	}
}
