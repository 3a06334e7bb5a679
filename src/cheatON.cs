/*
 * Each frame shows or hides uiCheat to match uiCheatON.
 */
using UnityEngine;

public class cheatON : MonoBehaviour 
{
	public GameObject uiCheat;
	public bool uiCheatON;

	void Update()
	{
		if(uiCheatON)
		{
			uiCheat.SetActive(true);
		}
		else
		{
			uiCheat.SetActive(false);
		}
	}
}
