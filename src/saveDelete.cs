/*
 * Erases every PlayerPrefs key when clicked, so menuStart then treats the game as unsaved.
 */
using UnityEngine;

public class saveDelete : MonoBehaviour {

	void OnClick () 
	{ 
			PlayerPrefs.DeleteAll();

	} 
}
