/*
 * While Escape is held, plays every assigned tween forward on each frame; uiPT_2_1 plays only when
 * uiPT_2 is set.
 */
using UnityEngine;

public class phoneButtonControl : MonoBehaviour
{
	public UIPlayTween uiPT_1, uiPT_2, uiPT_2_1, uiPT_3, uiPT_4;

	void Update ()
	{
		if (Input.GetKey(KeyCode.Escape)) {
		
			if(uiPT_1 != null){uiPT_1.Play(true);}
			if(uiPT_2 != null){uiPT_2.Play(true); uiPT_2_1.Play(true);}
			if(uiPT_3 != null){uiPT_3.Play(true);}
			if(uiPT_4 != null){uiPT_4.Play(true);}
		}
	}
}
