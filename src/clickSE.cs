/*
 * Clicking requests the click sound; with onlyOnce set, the component then removes itself.
 */
using UnityEngine;

public class clickSE : MonoBehaviour 
{
	public bool onlyOnce=false;
	
	void OnClick () 
	{
		musicControl.mCall=1;
		if(onlyOnce)
		{
			Destroy(GetComponent<clickSE>());
		}
	}
}
