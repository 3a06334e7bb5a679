/*
 * Any collider entering this trigger stores Mission_1 as next scene and loads Loading.
 */
using UnityEngine;

public class goto_mission1 : MonoBehaviour 
{
	void OnTriggerEnter(Collider other)
	{
		PlayerPrefs.SetString("Scenes", "Mission_1");
		Application.LoadLevel("Loading");
	}
}
