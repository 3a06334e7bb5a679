using UnityEngine;

public class skill03_levelup : MonoBehaviour
{
	void OnClick ()
	{
		// The same point and level 9 limit applies as for the other skills.
		if(PlayerPrefs.GetInt("p1_s_point") > 0 && PlayerPrefs.GetInt("p1_s3_lv") < 9){
			PlayerPrefs.SetInt("p1_s_point", PlayerPrefs.GetInt("p1_s_point") - 1 );
			PlayerPrefs.SetInt("p1_s3_lv", PlayerPrefs.GetInt("p1_s3_lv") + 1 );
			// Each level adds 0.05 to p1_s3_atk and takes 2 from p1_s3_sp, so the 8 levels from 1
			// to 9 give +0.40 and -16.
			PlayerPrefs.SetFloat("p1_s3_atk", PlayerPrefs.GetFloat("p1_s3_atk") + 0.05f );
			PlayerPrefs.SetInt("p1_s3_sp", PlayerPrefs.GetInt("p1_s3_sp") - 2 );

			musicControl.mCall=10;			
		}else{
			musicControl.mCall=7;	
		}
	}
}
