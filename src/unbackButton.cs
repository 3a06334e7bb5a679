/*
 * Hides the assigned quit object when clicked.
 */
using UnityEngine;

public class unbackButton : MonoBehaviour {
	public GameObject quit;
	void OnClick () 
	{
		quit.SetActive(false);
	}
}
