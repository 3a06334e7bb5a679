/*
 * Each frame shows the room name with a label prefix for the master client, and hides the label
 * for everyone else.
 */
using UnityEngine;

public class displayRoomNumber : Photon.MonoBehaviour {

	UILabel uiLabel;
	
	void Start()
    {
		uiLabel=GetComponent<UILabel>();
    }
	
	void Update()
    {
        if (PhotonNetwork.isMasterClient)
        {
			uiLabel.enabled=true;
			uiLabel.text="房號："+PhotonNetwork.room.name.ToString();
        }
		else
		{
			uiLabel.enabled=false;
		}
    }
}
