/*
 * Each frame shows PlayerPrefs mp out of 100 on a slider and a label; dividing by 100f keeps the
 * fraction, so 45 gives 0.45.
 */
using UnityEngine;

public class displayMP : MonoBehaviour
{
	public UISlider displayMpPercent;
	public UILabel displayMp;

	void Update ()
	{
		if(displayMpPercent!=null){
			displayMpPercent.value = PlayerPrefs.GetInt("mp")/100f;
		}
		if(displayMp!=null){
			displayMp.text = "體力 "+PlayerPrefs.GetInt("mp")+" / 100";
		}
	}
}
