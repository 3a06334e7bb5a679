/*
 * Calls p1Set on the linked creatNewGame object on each click.
 */
using UnityEngine;

public class cheat_re : MonoBehaviour
{
	public creatNewGame cNG;

	void OnClick ()
	{
		cNG.p1Set();
	}
}
