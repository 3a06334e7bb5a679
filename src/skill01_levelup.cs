/*
 * Spends one p1_s_point to raise p1_s1_lv, capped at 9, and lowers p1_s1_sp by one; mCall becomes
 * 10 on success and 7 when refused.
 */
using UnityEngine;

public class skill01_levelup : MonoBehaviour
{
	void OnClick ()
	{
		if(PlayerPrefs.GetInt("p1_s_point") > 0 && PlayerPrefs.GetInt("p1_s1_lv") < 9){
			PlayerPrefs.SetInt("p1_s_point", PlayerPrefs.GetInt("p1_s_point") - 1 );
			PlayerPrefs.SetInt("p1_s1_lv", PlayerPrefs.GetInt("p1_s1_lv") + 1 );
			PlayerPrefs.SetInt("p1_s1_sp", PlayerPrefs.GetInt("p1_s1_sp") - 1 );
			
			musicControl.mCall=10;			
		}else{
			musicControl.mCall=7;	
		}
	}
}
