/*
 * Opens a Facebook page in the browser when clicked.
 */
using UnityEngine;

public class gotoFacebook : MonoBehaviour {


	void OnClick () 
	{         
		Application.OpenURL( "https://www.facebook.com/examplestudio");
	} 
}
