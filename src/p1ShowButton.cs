/*
 * Forwards each click to the linked p1Show's Attack method.
 */
using UnityEngine;

public class p1ShowButton : MonoBehaviour
{
	public p1Show targetScript;
	
	void OnClick ()
	{
		targetScript.Attack();
	}
}
