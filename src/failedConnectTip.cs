/*
 * Shows failedTip whenever the saved failedToConnect flag is 1; nothing here hides it.
 */
using UnityEngine;

public class failedConnectTip : MonoBehaviour
{
	public GameObject failedTip;
	
	void Update () 
	{
		if(PlayerPrefs.GetInt("failedToConnect")==1)
		{
			failedTip.SetActive(true);
		}
	}
}
