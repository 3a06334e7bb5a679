/*
 * Evolution button for p1. A click starts a FixedUpdate tick counter, plays the evolution
 * animation and turns on the charge particles. Until tick 125 the camera zooms and shakes, p1's
 * collider is off and the light dims. At tick 125 it spawns the explosion and cracked-ground
 * effects, swaps the v1 mesh for v2 with superMuscle on, and sets the shared static flags. At tick
 * 1500 it switches back.
 */
using UnityEngine;

public class voiceEvolution : MonoBehaviour
{
	SphereCollider player;
	p1Control p1;
	GameObject playerLV2;
	
	/// <summary>
	/// These static flags are read by other scripts; Start resets both, so a reloaded scene does
	/// not keep old values.
	/// </summary>
	public static bool stopMove;
	
	public static bool evolutionBoomTriON;
	
	int evolutionSwitch;
	int t;
	
	float st;
	
	Light direLight;
	
	SkinnedMeshRenderer v1Renderer;
	SkinnedMeshRenderer v2Renderer;
	
	GameObject superPower;
	GameObject evolutionPower;
	GameObject evolutionPower2;
	GameObject evolutionPower3;
	GameObject evolutionExplosion;
	GameObject evolutionExplosion2;
	
	GameObject shatteredGround;
	
	// Use this for initialization
	void Start()
	{
		player = GameObject.Find("p1").GetComponent<SphereCollider>();
		p1 = GameObject.Find("p1").GetComponent<p1Control>();
		
		v1Renderer = GameObject.Find("p1/v1").GetComponent<SkinnedMeshRenderer>();
		v2Renderer = GameObject.Find("p1/v2/v2").GetComponent<SkinnedMeshRenderer>();
		
		superPower = GameObject.Find("p1/v2/superPower");
		
		direLight = GameObject.Find("/Directional light").GetComponent<Light>();
		
		evolutionExplosion = Resources.Load("p1/evolutionExplosion") as GameObject;
		evolutionExplosion2 = Resources.Load("p1/evolutionExplosion2") as GameObject;
		
		shatteredGround = Resources.Load("p1/shatteredGround") as GameObject;
		
		stopMove = false;
		
		evolutionBoomTriON = false;
	}
	
	void OnClick()
	{
		// Setting t to 1 starts the counter, and FixedUpdate then adds one each tick while t is
		// above 0.
		t = 1;
		evolutionSwitch = 1;
		
		stopMove = true;
		
		musicControl.mCall = 17;
		
		player.GetComponent<Animation>().Play("p1Evo");
		
		// The charge particle objects are looked up on the first click and kept for later clicks.
		if(!evolutionPower)
		{
			evolutionPower = GameObject.Find("p1/Particle/evolutionPower");
		}
		
		evolutionPower.GetComponent<ParticleSystem>().enableEmission = true;
		
		if(!evolutionPower2)
		{
			evolutionPower2 = GameObject.Find("p1/Particle/evolutionPower/evolutionPower2");
		}
		
		evolutionPower2.GetComponent<ParticleSystem>().enableEmission = true;
		if(!evolutionPower3)
		{
			evolutionPower3 = GameObject.Find("p1/Particle/evolutionPower/evolutionPower3");
		}
		
		evolutionPower3.GetComponent<ParticleSystem>().enableEmission = true;
	}
	
	void FixedUpdate()
	{
		if(t > 0)
		{
			t ++;
		}
		
		// Because t is raised before this check, the block runs for ticks 2 to 124, which is 123
		// fixed steps or about 2.5 s at 0.02 s.
		if(t > 0&&t < 125)
		{
			cameraControl.zoomIn = 2;
			cameraControl.shakeHit = 2;
			
			player.enabled = false;
			SceneColorON();
		}	
		
		if(evolutionSwitch == 1)
		{
			// sp is forced to 0 on every tick while the evolution lasts.
			p1.sp = 0;
			
			if(t == 125)
			{
				evolutionBoomTriON = true;
				
				evolutionPower.GetComponent<ParticleSystem>().enableEmission = false;
				evolutionPower2.GetComponent<ParticleSystem>().enableEmission = false;
				evolutionPower3.GetComponent<ParticleSystem>().enableEmission = false;
				
				Instantiate(evolutionExplosion, player.transform.position, Quaternion.Euler(90,0,0));
				Instantiate(evolutionExplosion2, player.transform.position, Quaternion.identity);
				Instantiate(shatteredGround,new Vector3(player.transform.position.x,0.2f,player.transform.position.z), Quaternion.identity);

				cameraControl.zoomIn = 0;
				cameraControl.shakeHit = 4;
				
				stopMove = false;
				player.enabled = true;
				
				v1Renderer.enabled = false;
				v2Renderer.enabled = true;
				
				superPower.GetComponent<ParticleSystem>().enableEmission = true;
				
				p1.superMuscle = true;
				
				gameControl.loadMaxHP = 1;
			}
			
			// 1500 ticks is 30 s at a 0.02 s step; setting t back to 0 stops the count until the
			// next click.
			if(t == 1500)
			{
				t = 0;
				evolutionSwitch = 0;
				
				v1Renderer.enabled = true;
				v2Renderer.enabled = false;
				
				superPower.GetComponent<ParticleSystem>().enableEmission = false;
				
				p1.superMuscle = false;
				
				gameControl.loadMaxHP = 1;
			}
		}
	}
	
	void SceneColorON()
	{
		// st is never reset in this class, so the light fades from 0.8 to 0.3 over the first
		// second and a later evolution starts already at 0.3.
		st += Time.deltaTime;
		
		if(st >= 1)
		{
			st = 1;
		}
		
		direLight.intensity = Mathf.Lerp(0.8f,0.3f,st);
	}
}
