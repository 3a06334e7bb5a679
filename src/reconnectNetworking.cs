/*
 * Disconnects from Photon as soon as this component's object wakes.
 */
using UnityEngine;

public class reconnectNetworking : Photon.MonoBehaviour {

	void Awake () 
	{
		PhotonNetwork.Disconnect();
	}
}
