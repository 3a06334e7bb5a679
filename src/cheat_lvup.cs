/*
 * Adds 700 to gameControl.expTemp on each click.
 */
using UnityEngine;

public class cheat_lvup : MonoBehaviour
{
	void OnClick ()
	{
		gameControl.expTemp += 700;
	}
}
