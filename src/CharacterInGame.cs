/*
 * When Photon is not connected, it frees memory and goes through the Loading scene to
 * mission_Networking, and it does the same on a later disconnect; otherwise it spawns this
 * client's networked p1 prefab.
 */
using UnityEngine;

public class CharacterInGame : Photon.MonoBehaviour
{
	public GameObject p1;
	
	public void Awake()
	{
		if(!PhotonNetwork.connected)
		{
			System.GC.Collect();
			Resources.UnloadUnusedAssets();

			PlayerPrefs.SetString("Scenes","mission_Networking");
			
			Application.LoadLevel("Loading");
		}
		else
		{
			// PhotonNetwork.Instantiate finds the prefab by its name, so p1 must be loadable under
			// that name; it spawns at the origin in group 0.
			PhotonNetwork.Instantiate(p1.name, new Vector2(0,0), Quaternion.identity, 0);
		}
	}
	
	public void OnDisconnectedFromPhoton()
	{
		System.GC.Collect();
		Resources.UnloadUnusedAssets();

		PlayerPrefs.SetString("Scenes","mission_Networking");
			
		Application.LoadLevel("Loading");
	}
}
