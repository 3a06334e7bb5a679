/*
 * A click sets p1Control.cd3 to 1, starting its cooldown, then calls Skill_3.
 */
using UnityEngine;

public class p1skill3Button : MonoBehaviour 
{

	p1Control player1;

	void Start()
	{
		player1 = GameObject.Find("p1").GetComponent<p1Control>();
	}


	void OnClick()
	{
		player1.cd3 = 1;
		player1.Skill_3();
	}

}
