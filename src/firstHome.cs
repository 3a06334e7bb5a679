/*
 * On Awake, treats PlayerPrefs firstHome as a stage counter. At 0 it shows the first ending text;
 * at 1 with stage2Key, or 2 with stage3Key, it shows the next one and sets storyDialogPart for
 * HomeStory. Each step raises firstHome so it shows once; otherwise it hides itself and shows the
 * map and particles.
 */
using UnityEngine;

public class firstHome : MonoBehaviour
{
	public GameObject map,storyLabel_teachEnd,storyLabel_1End,storyLabel_2End,camParticle1,camParticle2;

	void Awake ()
	{
	    if( (PlayerPrefs.GetInt("firstHome") == 0) ){
			storyLabel_teachEnd.SetActive(true);
			PlayerPrefs.SetInt("firstHome",1);
	    }else if( (PlayerPrefs.GetInt("firstHome") == 1) && (PlayerPrefs.GetInt("stage2Key") == 1) ){
			storyLabel_1End.SetActive(true);
			PlayerPrefs.SetInt("firstHome",2);
			PlayerPrefs.SetInt("storyDialogPart",2);			
		 }else if( (PlayerPrefs.GetInt("firstHome") == 2) && (PlayerPrefs.GetInt("stage3Key") == 1) ){
			storyLabel_2End.SetActive(true);
			PlayerPrefs.SetInt("firstHome",3);			
			PlayerPrefs.SetInt("storyDialogPart",3);						
		}else{
			this.gameObject.SetActive(false);
			camParticle1.SetActive(true);
			camParticle2.SetActive(true);
			map.SetActive(true);		
	    }
	}
}
