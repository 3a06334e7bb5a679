/*
 * On click, shows this object's say text on the shared "saying" label. It also sets
 * musicControl.mCall to 11 at six fixed-update counts, from 25 through 150 in steps of 25.
 */
using UnityEngine;

public class weSay : MonoBehaviour {

	private UILabel saying;
	public string say;
	private int t=0;
	void Awake()
	{
		saying = GameObject.Find ("saying").GetComponent<UILabel>();
	}
	void OnClick () {
		saying.text = say;

	}

	void FixedUpdate()
	{
		t++;
		if ( t == 25 ) {
			musicControl.mCall = 11;
		}
		if ( t == 50 ) {
			musicControl.mCall = 11;
		}
		if ( t == 75 ) {
			musicControl.mCall = 11;
		}
		if ( t == 100 ) {
			musicControl.mCall = 11;
		}
		if ( t == 125 ) {
			musicControl.mCall = 11;
		}
		if ( t == 150 ) {
			musicControl.mCall = 11;
		}
	}
}
