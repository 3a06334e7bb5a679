/*
 * Sets the PlayerPrefs int named by playerPrefsName to 1 on each click.
 */
using UnityEngine;

public class NewToOld : MonoBehaviour
{
	public string playerPrefsName;

	void OnClick ()
	{
		PlayerPrefs.SetInt(playerPrefsName,1);
	}
}
