/*
 * Clicking flips musicControl.seON between 1 and 0, allowing or silencing effects.
 */
using UnityEngine;

public class seON : MonoBehaviour 
{
	void OnClick () 
	{
		if(musicControl.seON==1)
		{
			musicControl.seON=0;
		}
		else
		{
			musicControl.seON=1;
		}
	}
}
