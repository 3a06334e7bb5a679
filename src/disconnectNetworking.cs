/*
 * Clicking calls PhotonNetwork.Disconnect to leave the Photon connection.
 */
using UnityEngine;

public class disconnectNetworking : Photon.MonoBehaviour {

	void OnClick () 
	{
		PhotonNetwork.Disconnect();
	}
}
