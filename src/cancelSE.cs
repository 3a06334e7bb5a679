/*
 * Clicking requests the cancel sound by setting musicControl.mCall to 7.
 */
using UnityEngine;

public class cancelSE : MonoBehaviour 
{
	void OnClick () 
	{
		musicControl.mCall=7;
	}
}
