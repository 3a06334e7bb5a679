/*
 * Attack button that passes clicks to the p1 object's p1Control, which it looks up at start only
 * when p1p2 is 1.
 */
using UnityEngine;

public class playerAttack : MonoBehaviour
{	
	p1Control p1controlScript;
	
	void Start()
	{
		if(PlayerPrefs.GetInt("p1p2") == 1)
		{
			p1controlScript = GameObject.Find("p1").GetComponent<p1Control>();
		}
	}
	
	void OnClick()
	{
		p1controlScript.Attack();
	}
}
