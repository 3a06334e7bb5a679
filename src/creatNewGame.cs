/*
 * Writes the starting save for a new game: player one's level, stats, and skill levels and costs,
 * along with zeroed counters and stage keys, 100 mp, and an empty system_Time.
 */
using UnityEngine;

public class creatNewGame : MonoBehaviour {
	public void p1Set(){
		// menuStart reads isSaved to choose between opening name entry and going straight to home.
		PlayerPrefs.SetInt("isSaved",1);
		PlayerPrefs.SetInt("p1_lv",1);
		PlayerPrefs.SetInt("p1_exp",0);
		PlayerPrefs.SetFloat("p1_hp",170);
		PlayerPrefs.SetFloat("p1_atk",10);
		PlayerPrefs.SetFloat("p1_spd",5f);
		PlayerPrefs.SetFloat("p1_hp_spd",1f);
		PlayerPrefs.SetFloat("p1_sp_spd",1f);
		PlayerPrefs.SetInt("p1_s_point",0);
		PlayerPrefs.SetInt("p1_s1_lv",1);
		PlayerPrefs.SetInt("p1_s1_sp",10);
		PlayerPrefs.SetInt("p1_s2_lv",1);
		PlayerPrefs.SetInt("p1_s2_sp",25);
		PlayerPrefs.SetInt("p1_s2_time",100);
		PlayerPrefs.SetFloat("p1_s2_dr",0.5f);
		PlayerPrefs.SetInt("p1_s3_lv",1);
		PlayerPrefs.SetInt("p1_s3_sp",50);
		PlayerPrefs.SetFloat("p1_s3_atk",0.8f);
		PlayerPrefs.SetInt("WinOrLose",0);
		PlayerPrefs.SetFloat("hitRate",0);
		PlayerPrefs.SetFloat("hitRate_son",0);
		PlayerPrefs.SetFloat("dodgeRate",0);
		PlayerPrefs.SetFloat("dodgeRate_son",0);
		PlayerPrefs.SetInt("gethpBall",0);
		PlayerPrefs.SetInt("getspBall",0);
		PlayerPrefs.SetInt("missionTime",0);
		PlayerPrefs.SetInt("stage1Key",0);
		PlayerPrefs.SetInt("stage2Key",0);
		PlayerPrefs.SetInt("stage3Key",0);
		// The homeTo… buttons spend this mp, taking 15 to 30 per mission.
		PlayerPrefs.SetInt("mp",100);
		PlayerPrefs.SetString("system_Time",string.Empty);
		PlayerPrefs.SetInt("firstHome",0);
		// Save writes all values to disk immediately instead of waiting for the application to
		// exit.
		PlayerPrefs.Save();
	}

}
