/*
 * Makes ActiveTarget match a sound flag at start and toggles it on click. A BGM_or_SE of 1 reads
 * musicControl.bgmON, 2 reads seON, and any other value leaves the target as it is.
 */
using UnityEngine;

public class buttonSet : MonoBehaviour
{
	public GameObject ActiveTarget;
	public int BGM_or_SE;

	void Start ()
	{
		if(BGM_or_SE==1){
			if(musicControl.bgmON==1){
				ActiveTarget.SetActive(true);
			}else{
				ActiveTarget.SetActive(false);
			}
		}else if(BGM_or_SE==2){
			if(musicControl.seON==1){
				ActiveTarget.SetActive(true);
			}else{
				ActiveTarget.SetActive(false);
			}
		}
	}
	
	void OnClick ()
	{ 
		// Clicking flips only the target's active state, not the musicControl flag.
		if(ActiveTarget!=null)
		{
		                 if (ActiveTarget.activeSelf)
		                 {
		                     ActiveTarget.SetActive(false);
		                 }
		                 else
		                 {
		                     ActiveTarget.SetActive(true);
		                 }
		}
	}
}
