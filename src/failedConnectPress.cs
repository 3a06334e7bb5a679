/*
 * Clicking clears the failedToConnect flag that disconnectGetOut stores as 1.
 */
using UnityEngine;

public class failedConnectPress : MonoBehaviour 
{
	void OnClick () 
	{
		PlayerPrefs.SetInt("failedToConnect",0);
	}
}
