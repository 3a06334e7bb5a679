/*
 * Clicking this object requests one enemy spawn from callenemy's Update.
 */
using UnityEngine;

public class callenemyTri : MonoBehaviour {

	void OnClick () {
		callenemy.callEnemy=1;
	}
}
