/*
 * Closes the application when clicked; Application.Quit does nothing inside the editor.
 */
using UnityEngine;

public class quifGame : MonoBehaviour {


	void OnClick ()
	{
		Application.Quit();
	}
}
