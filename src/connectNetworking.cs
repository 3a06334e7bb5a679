/*
 * On click it connects to Photon with the project settings under game version 1.0, unless it is
 * already connected or connecting.
 */
using UnityEngine;

public class connectNetworking : Photon.MonoBehaviour
{
	void OnClick()
	{
		if(!PhotonNetwork.connectedAndReady && !PhotonNetwork.connecting)
		{
			PhotonNetwork.ConnectUsingSettings("1.0");
		}
	}
}
