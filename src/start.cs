/*
 * On click, frees memory and loads the "Home" scene through the Loading scene.
 */
using UnityEngine;

public class start : MonoBehaviour 
{
	void OnClick () 
	{   
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		PlayerPrefs.SetString("Scenes","Home");
		Application.LoadLevel("Loading");
	}
}
