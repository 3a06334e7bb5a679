/*
 * Both Photon callbacks do the same: free memory, store home as the next scene, raise the
 * failedToConnect flag read by failedConnectTip, and load the Loading scene.
 */
using UnityEngine;

public class disconnectGetOut : Photon.MonoBehaviour 
{
	public void OnFailedToConnectToPhoton()
    {
		System.GC.Collect();
        Resources.UnloadUnusedAssets();
		PlayerPrefs.SetString("Scenes", "home");
		PlayerPrefs.SetInt("failedToConnect",1);
		Application.LoadLevel("Loading");
    }
	
	public void OnDisconnectedFromPhoton()
    {
		System.GC.Collect();
        Resources.UnloadUnusedAssets();
		PlayerPrefs.SetString("Scenes", "home");
		PlayerPrefs.SetInt("failedToConnect",1);
		Application.LoadLevel("Loading");
    }
}
