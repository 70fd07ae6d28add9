/// <summary>
/// Where the lobby screen is. Its name is sent to analytics as the last screen.
/// </summary>
public enum PLobbyState {LobbyPanel, ServersOrStorePanel, CreateRoom, ConnectingRoom}
