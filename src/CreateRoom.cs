/*
 * Create-room button. Each frame it greys out and disables itself until Photon reports
 * JoinedLobby. On click it creates a two-player room named with a random six-digit number, and it
 * loads the networked game scene once the room exists.
 */
using UnityEngine;

public class CreateRoom : Photon.MonoBehaviour
{
	BoxCollider2D buttonCollider;
	UISprite buttonSprite;
	
	string stateMessage = string.Empty;
	
	public UILabel connectDetail;
	
	void Start()
	{
		buttonCollider =  GetComponent<BoxCollider2D>();
		buttonSprite = GetComponent<UISprite>();
	}
	
	void Update()
	{
		if(PhotonNetwork.connectionStateDetailed.ToString() != "JoinedLobby")
		{
			connectDetail.text = "連接中...";
			buttonCollider.enabled = false;
			buttonSprite.color = Color.gray;
		}
		else
		{
			connectDetail.text = "就緒";
			buttonCollider.enabled = true;
			buttonSprite.color = Color.white;
		}
	}
	
	void OnClick()
	{
		PhotonNetwork.playerName = PlayerPrefs.GetString("playerName");
		
		// Random.Range with int arguments excludes the upper bound, so names run from 100000 to
		// 999998.
		string roomName = Random.Range(100000, 999999).ToString();
		
		RoomOptions roomOptions = new RoomOptions() { maxPlayers = 2 };	
		PhotonNetwork.CreateRoom(roomName, roomOptions, null);
	}
	
	public void OnCreatedRoom()
	{
		Debug.Log("OnCreatedRoom");
		PhotonNetwork.LoadLevel("mission_NetworkingGame");
	}
}
