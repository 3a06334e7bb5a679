/*
 * Clicking flips the shared music flag musicControl.bgmON between 1 and 0.
 */
using UnityEngine;

public class bgmON : MonoBehaviour 
{
	void OnClick () {
		if(musicControl.bgmON==1)
		{
			musicControl.bgmON=0;
		}
		else
		{
			musicControl.bgmON=1;
		}
	}
}
