// Summary:
//     Possible states a PUN client can be in. This enum is used in: PhotonNetwork.connectionState and
//     PhotonNetwork.networkingPeer.State.
public enum ConnectionState {
    Disconnected = 0,
    Connecting = 1,
    Connected = 2,
    Disconnecting = 3,
    InitializingApplication = 4,
}
