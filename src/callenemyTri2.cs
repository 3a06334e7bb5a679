/*
 * Clicking requests one enemy spawn and also sets the skill-task trigger flag.
 */
using UnityEngine;

public class callenemyTri2 : MonoBehaviour {
	
	void OnClick () {
		callenemy.callEnemy=1;
		callenemy.skillTaskTri=1;
	}
}
