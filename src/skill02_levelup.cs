using UnityEngine;

public class skill02_levelup : MonoBehaviour
{
	void OnClick ()
	{
		// The same point and level 9 limit applies as for the other skills.
		if(PlayerPrefs.GetInt("p1_s_point") > 0 && PlayerPrefs.GetInt("p1_s2_lv") < 9){
			PlayerPrefs.SetInt("p1_s_point", PlayerPrefs.GetInt("p1_s_point") - 1 );
			PlayerPrefs.SetInt("p1_s2_lv", PlayerPrefs.GetInt("p1_s2_lv") + 1 );
			// Each level adds 10 to p1_s2_time and 0.05 to p1_s2_dr, so the 8 levels from 1 to 9
			// give +80 and +0.40.
			PlayerPrefs.SetInt("p1_s2_time", PlayerPrefs.GetInt("p1_s2_time") + 10 );
			PlayerPrefs.SetFloat("p1_s2_dr", PlayerPrefs.GetFloat("p1_s2_dr") + 0.05f );
			
			musicControl.mCall=10;			
		}else{
			musicControl.mCall=7;	
		}
	}
}
