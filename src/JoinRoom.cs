/*
 * Join-room button. It stays grey and unclickable until Photon reports JoinedLobby. On click it
 * joins the room whose number was typed, or shows a prompt if the field is empty, and it loads the
 * networked game scene once joined.
 */
using UnityEngine;

public class JoinRoom : MonoBehaviour
{
	BoxCollider2D buttonCollider;
	UISprite buttonSprite;
	
	public UIInput keyInRoomNumber;
	
	string stateMessage = string.Empty;
	
	public UILabel connectDetail;
	
	public UILabel messageLabel;
	
	void Start()
	{
		buttonCollider =  GetComponent<BoxCollider2D>();
		buttonSprite = GetComponent<UISprite>();
	}
	
	void Update()
	{
		// Adding the state enum to an empty string gives the enum's name, which is then compared
		// with JoinedLobby.
		stateMessage = string.Empty + PhotonNetwork.connectionStateDetailed;
		
		if(stateMessage != "JoinedLobby")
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
		if (keyInRoomNumber.value.Length > 0)
		{
			messageLabel.text = string.Empty;

			PhotonNetwork.playerName = PlayerPrefs.GetString("playerName");
				
			PhotonNetwork.JoinRoom(keyInRoomNumber.value);
		}
		else
		{
			messageLabel.text = "請輸入房間號碼。";
		}
	}
	
	public void OnJoinedRoom()
	{
		Debug.Log("OnJoinedRoom");
		PhotonNetwork.LoadLevel("mission_NetworkingGame");
	}
}
