/*
 * A click sets p1Control.cd1 to 1, starting its cooldown, then calls Skill_1.
 */
using UnityEngine;

public class p1Skill1Button : MonoBehaviour 
{

	p1Control player1;

	void Start()
	{
		player1 = GameObject.Find("p1").GetComponent<p1Control>();
	}


	void OnClick()
	{
		player1.cd1 = 1;
		player1.Skill_1();
	}

}
