/*
 * Keeps player level and exp in PlayerPrefs and shows them on UI labels. Other code adds exp
 * through the static expTemp; Level, run every Update, saves it, picks the need for p1_lv,
 * refreshes labels and calls LevelUP once the need is met. LevelUP raises saved stats, requests
 * sound 10 from musicControl and, outside home, starts a countdown that FixedUpdate turns into a
 * timed particle and tip. In home, Update also refreshes the skill labels.
 */
using UnityEngine;

public class gameControl : MonoBehaviour
{
	public static float hurt;
	public static int key;
	public static bool absorbSoul;
	/// <summary>
	/// Null in home and the networking game, where Awake skips the lookup.
	/// </summary>
	GameObject p1levelupPar;
	/// <summary>
	/// Remaining FixedUpdate ticks; 175 is 3.5 seconds at Unity's default 0.02 s fixed step.
	/// </summary>
	int levelupParSwitch=0;
	
	public static int loadMaxHP;
	public static int expTemp;
	float needExp;
	
	public UILabel skillPoint_label;
	public UILabel Skill_1_lv_label;
	public UILabel Skill_2_lv_label;
	public UILabel Skill_3_lv_label;
	
	public UILabel lv_label;
	public UISlider exp_Slider;
	public UILabel exp_label;

	public GameObject lvupTip;
	
	void Awake()
	{	
		// Gives this object the name that musicControl and bossBGM look up with GameObject.Find.
		name="UI Root";
		if(Application.loadedLevelName != "home" && Application.loadedLevelName != "mission_NetworkingGame")
		{
			p1levelupPar = GameObject.Find("p1/Particle/levelup");
			p1levelupPar.SetActive(false);
		}
		
		// Statics outlive scene loads, so each scene resets them here.
		hurt=0;
		key=0;
		loadMaxHP=0;
		expTemp=0;
		
		PlayerPrefs.SetInt("isHome",1);
	}

	void InfoLoad()
	{
		skillPoint_label.text=string.Empty+PlayerPrefs.GetInt("p1_s_point");
		
		if(PlayerPrefs.GetInt("p1_s1_lv")>8)
		Skill_1_lv_label.text="Lv.Max";
		else
		Skill_1_lv_label.text="Lv."+PlayerPrefs.GetInt("p1_s1_lv");
		
		if(PlayerPrefs.GetInt("p1_s2_lv")>8)
		Skill_2_lv_label.text="Lv.Max";
		else
		Skill_2_lv_label.text="Lv."+PlayerPrefs.GetInt("p1_s2_lv");
		
		if(PlayerPrefs.GetInt("p1_s3_lv")>8)
		Skill_3_lv_label.text="Lv.Max";
		else
		Skill_3_lv_label.text="Lv."+PlayerPrefs.GetInt("p1_s3_lv");

	}
	
	void Level()
	{
		if(expTemp>0)
		{
			PlayerPrefs.SetInt("p1_exp",PlayerPrefs.GetInt("p1_exp")+expTemp);
			expTemp=0;
		}
		
		// If p1_lv is 0 or unset, needExp keeps its previous value, initially 0, so the check at
		// the end levels up at once.
		if(PlayerPrefs.GetInt("p1_lv")==1)
		{
			needExp=2; 
		}
		else if(PlayerPrefs.GetInt("p1_lv")==2)
		{
			needExp=10; 
		}
		else if(PlayerPrefs.GetInt("p1_lv")==3)
		{
			needExp=25; 
		}
		else if(PlayerPrefs.GetInt("p1_lv")==4)
		{
			needExp=38; 
		}
		else if(PlayerPrefs.GetInt("p1_lv")==5)
		{
			needExp=52; 
		}
		else if(PlayerPrefs.GetInt("p1_lv")==6)
		{
			needExp=66; 
		}
		else if(PlayerPrefs.GetInt("p1_lv")==7)
		{
			needExp=81;
		}
		else if(PlayerPrefs.GetInt("p1_lv")==8)
		{
			needExp=110; 
		}
		
		if(PlayerPrefs.GetInt("p1_lv")<9)
		{
			lv_label.text=string.Empty+PlayerPrefs.GetInt("p1_lv");
			// E.g. level 3 with 20 exp: bar 20/25 = 0.8, label Exp 20 / 25.
			exp_Slider.value=PlayerPrefs.GetInt("p1_exp")/needExp;
			exp_label.text="Exp "+PlayerPrefs.GetInt("p1_exp")+" / "+needExp;
		}
		else
		{
			lv_label.text="9";
			exp_Slider.value=1;
			exp_label.text="Exp Max/Max";
		}
		
		// Exp above the need is dropped, since LevelUP sets p1_exp to 0; 30 exp at level 3 gives
		// level 4 with 0.
		if(PlayerPrefs.GetInt("p1_exp")>=needExp && PlayerPrefs.GetInt("p1_lv")<9)
		{
			LevelUP();
		}
	}
	void LevelUP()
	{
		PlayerPrefs.SetInt("p1_lv",PlayerPrefs.GetInt("p1_lv")+1);
		PlayerPrefs.SetInt("p1_exp",0);
		PlayerPrefs.SetInt("p1_s_point",PlayerPrefs.GetInt("p1_s_point")+2);
		PlayerPrefs.SetFloat("p1_hp",PlayerPrefs.GetFloat("p1_hp")+20);
		PlayerPrefs.SetFloat("p1_atk",PlayerPrefs.GetFloat("p1_atk")+4);
		PlayerPrefs.SetFloat("p1_spd",PlayerPrefs.GetFloat("p1_spd")+0.1f);
		PlayerPrefs.SetFloat("p1_hp_spd",PlayerPrefs.GetFloat("p1_hp_spd")+0.2f);
		PlayerPrefs.SetFloat("p1_sp_spd",PlayerPrefs.GetFloat("p1_sp_spd")+0.4f);
		loadMaxHP=1;
		
		if(Application.loadedLevelName != "home")
		{
			levelupParSwitch=175;
		}
		musicControl.mCall=10;
	}
	
	void Update () 
	{
		Level();
		if(Application.loadedLevelName == "home")
		{
			InfoLoad();
		}
	}
	
	void FixedUpdate()
	{
		// Keeps the particle and the tip on while counting down, and turns both off when the count
		// reaches zero; the networking game has no particle.
		if(levelupParSwitch>0)
		{
			levelupParSwitch--;
			if(p1levelupPar!=null)
			p1levelupPar.SetActive(true);
			// Unlike the particle, lvupTip is not null-checked, so it must be assigned.
			lvupTip.SetActive(true);
			
			if(levelupParSwitch==0)
			{
				if(p1levelupPar!=null)
				p1levelupPar.SetActive(false);
				lvupTip.SetActive(false);
			}
		}
	}
				

}
