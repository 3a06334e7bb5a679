// Stand-in for Photon PUN and its cloud, in process and with no network traffic: connection
// states, rooms, callbacks sent like Unity messages, Instantiate by Resources name, RPCs to the
// other copies of a view and OnPhotonSerializeView from the owner's copy to the others each
// frame. PhotonStandIn holds the host's side: the second player and the copies it sees.
using System.Collections.Generic;
using UnityEngine;
using PhotonStandIn = Photon.PhotonStandIn;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}

	public static class PhotonStandIn
	{
		internal static PeerState state;
		internal static Room room;
		internal static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
		internal static readonly List<string> callbacks = new List<string>();
		internal static PhotonPlayer local = new PhotonPlayer();
		internal static int lastViewID;

		internal static void Reset()
		{
			state = PeerState.Disconnected;
			room = null;
			rooms.Clear();
			callbacks.Clear();
			local = new PhotonPlayer();
			lastViewID = 1000;
		}

		/// <summary>A room that another player made and is in.</summary>
		public static PhotonPlayer OpenRoom(string name, string playerName)
		{
			PhotonPlayer other = new PhotonPlayer { name = playerName };
			rooms[name] = new Room { name = name, maxPlayers = 2, master = other };
			rooms[name].players.Add(other);
			return other;
		}

		/// <summary>Another player joins the room the local player is in.</summary>
		public static PhotonPlayer AddPlayer(string playerName)
		{
			PhotonPlayer other = new PhotonPlayer { name = playerName };
			room.players.Add(other);
			return other;
		}

		public static void RemovePlayer(PhotonPlayer player)
		{
			room.players.Remove(player);
			Send("OnPhotonPlayerDisconnected", player);
		}

		/// <summary>A copy of a networked object as one side sees it.</summary>
		public static GameObject Copy(string prefabName, Vector3 position, PhotonPlayer owner, int viewID, bool isMine)
		{
			GameObject prefab = Resources.Load(prefabName) as GameObject;
			PhotonView view = prefab.GetComponent<PhotonView>();
			PhotonView saved = view == null ? null : new PhotonView { owner = view.owner, viewID = view.viewID, isMine = view.isMine };
			if (view != null)
			{
				view.owner = owner;
				view.viewID = viewID;
				view.isMine = isMine;
			}
			GameObject copy = (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
			if (view != null)
			{
				view.owner = saved.owner;
				view.viewID = saved.viewID;
				view.isMine = saved.isMine;
			}
			return copy;
		}

		internal static void Send(string message, params object[] args)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (UnityEngine.MonoBehaviour m in go.GetComponents<UnityEngine.MonoBehaviour>())
						m.Call(message, args);
		}

		internal static void Frame()
		{
			if (state == PeerState.Connecting) state = PeerState.ConnectedToMaster;
			else if (state == PeerState.ConnectedToMaster) state = PeerState.JoinedLobby;
			foreach (string message in callbacks.ToArray())
			{
				callbacks.Remove(message);
				Send(message);
			}
			foreach (PhotonView writer in Views())
				if (writer.isMine)
				{
					PhotonStream stream = new PhotonStream { isWriting = true };
					Serialize(writer, stream);
					foreach (PhotonView reader in Views())
						if (reader.viewID == writer.viewID && reader != writer)
							Serialize(reader, new PhotonStream { data = stream.data });
				}
		}

		static void Serialize(PhotonView view, PhotonStream stream)
		{
			foreach (UnityEngine.MonoBehaviour m in view.GetComponents<UnityEngine.MonoBehaviour>())
				m.Call("OnPhotonSerializeView", stream, new PhotonMessageInfo());
		}

		internal static List<PhotonView> Views()
		{
			List<PhotonView> views = new List<PhotonView>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				PhotonView v = go.GetComponent<PhotonView>();
				if (v != null && v.Running) views.Add(v);
			}
			return views;
		}
	}

}

public class Room
{
	public string name;
	public int maxPlayers;
	internal PhotonPlayer master;
	internal List<PhotonPlayer> players = new List<PhotonPlayer>();
}

public enum PeerState { Disconnected, Connecting, ConnectedToMaster, JoinedLobby, Joined }

public enum PhotonTargets { Others }

public class PhotonPlayer
{
	public string name = "";
}

public class RoomOptions
{
	public int maxPlayers;
}

public class PhotonMessageInfo { }

public class PhotonStream
{
	internal List<object> data = new List<object>();
	int read;

	public bool isWriting { get; internal set; }
	public void SendNext(object value) { data.Add(value); }
	public object ReceiveNext() { return data[read++]; }
}

public class PhotonView : MonoBehaviour
{
	public PhotonPlayer owner;
	public int viewID;
	public bool isMine;

	/// <summary>Runs the [RPC] method on the other copies of this view.</summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		foreach (PhotonView other in PhotonStandIn.Views())
			if (other.viewID == viewID && other != this)
				foreach (MonoBehaviour m in other.GetComponents<MonoBehaviour>())
					m.Call(methodName, parameters);
	}
}

public static class PhotonNetwork
{
	public static Room room { get { return PhotonStandIn.room; } }

	public static string playerName { get { return PhotonStandIn.local.name; } set { PhotonStandIn.local.name = value; } }
	public static PeerState connectionStateDetailed { get { return PhotonStandIn.state; } }
	public static bool connected { get { return connectionStateDetailed >= PeerState.ConnectedToMaster; } }
	public static bool connecting { get { return connectionStateDetailed == PeerState.Connecting; } }
	public static bool connectedAndReady { get { return connectionStateDetailed == PeerState.ConnectedToMaster || connectionStateDetailed == PeerState.JoinedLobby || connectionStateDetailed == PeerState.Joined; } }
	public static bool isMasterClient { get { return room != null && room.master == PhotonStandIn.local; } }

	/// <summary>
	/// The gameVersion argument is ignored in this stub, while PUN keeps players of different game
	/// versions apart by it. Here the state reaches ConnectedToMaster and then JoinedLobby on the
	/// next two Frame calls.
	/// </summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		PhotonStandIn.state = PeerState.Connecting;
		return true;
	}

	public static void Disconnect()
	{
		if (!connected && !connecting) return;
		PhotonStandIn.state = PeerState.Disconnected;
		if (room != null) room.players.Remove(PhotonStandIn.local);
		PhotonStandIn.room = null;
		PhotonStandIn.callbacks.Add("OnDisconnectedFromPhoton");
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, object typedLobby)
	{
		if (connectionStateDetailed != PeerState.JoinedLobby) return false;
		if (PhotonStandIn.rooms.ContainsKey(roomName))
		{
			PhotonStandIn.callbacks.Add("OnPhotonCreateRoomFailed");
			return true;
		}
		Room r = new Room { name = roomName, maxPlayers = roomOptions.maxPlayers, master = PhotonStandIn.local };
		r.players.Add(PhotonStandIn.local);
		PhotonStandIn.rooms[roomName] = r;
		PhotonStandIn.room = r;
		PhotonStandIn.state = PeerState.Joined;
		PhotonStandIn.callbacks.Add("OnCreatedRoom");
		PhotonStandIn.callbacks.Add("OnJoinedRoom");
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		if (connectionStateDetailed != PeerState.JoinedLobby) return false;
		Room r;
		if (!PhotonStandIn.rooms.TryGetValue(roomName, out r) || r.players.Count >= r.maxPlayers)
		{
			PhotonStandIn.callbacks.Add("OnPhotonJoinRoomFailed");
			return true;
		}
		r.players.Add(PhotonStandIn.local);
		PhotonStandIn.room = r;
		PhotonStandIn.state = PeerState.Joined;
		PhotonStandIn.callbacks.Add("OnJoinedRoom");
		return true;
	}

	/// <summary>
	/// The stub loads the level only on this process, with no syncing of other players' scenes as
	/// PUN can do.
	/// </summary>
	public static void LoadLevel(string levelName) { Application.LoadLevel(levelName); }

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		// The group argument is ignored in this stub, unlike PUN's interest groups. Each call
		// takes the next viewID after 1000 from Reset, and the rotation is set after the copy is
		// made.
		GameObject copy = PhotonStandIn.Copy(prefabName, position, PhotonStandIn.local, ++PhotonStandIn.lastViewID, true);
		copy.transform.rotation = rotation;
		return copy;
	}
}
