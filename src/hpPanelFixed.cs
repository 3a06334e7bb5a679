/*
 * When a remote player leaves the room, moves this object to x 1000, y and z 0.
 */
using UnityEngine;

public class hpPanelFixed : Photon.MonoBehaviour
{
	public void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		transform.position=new Vector3(1000,0,0);
	}
}
