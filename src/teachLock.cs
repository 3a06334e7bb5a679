/*
 * Clicking sets p1Control.teachLock to this object's moveLock value.
 */
using UnityEngine;

public class teachLock : MonoBehaviour {

	public bool moveLock;

	void OnClick () {
		if(moveLock)
		{
			p1Control.teachLock=true;
		}
		else
		{
			p1Control.teachLock=false;
		}
	}
}
