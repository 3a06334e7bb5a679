/*
 * Fills six labels from player one's saved stats at scene start. Speed is rounded by adding 0.5
 * and truncating, so 5.6 shows as 6.
 */
using UnityEngine;

public class abilityValue : MonoBehaviour {

	public UILabel lv;
	public UILabel hp;
	public UILabel atk;
	public UILabel spd;
	public UILabel hpHeal;
	public UILabel spHeal;

	// Use this for initialization
	void Start ()
	{
		lv.text = "Lv. " + PlayerPrefs.GetInt("p1_lv");
		hp.text = ""+PlayerPrefs.GetFloat("p1_hp");
		atk.text = ""+PlayerPrefs.GetFloat("p1_atk");
		spd.text = ""+(int)(PlayerPrefs.GetFloat("p1_spd")+0.5f);
		hpHeal.text = ""+PlayerPrefs.GetFloat("p1_hp_spd");
		spHeal.text = ""+PlayerPrefs.GetFloat("p1_sp_spd");
	}
	

}
