/// <summary>
/// Where the game stands with Photon: the connection, then the lobby, a room and a match.
/// </summary>
public enum EnumPhotonState
{
    Disconnected = 0,
    Connecting = 1,
    Master = 2,
    Lobby = 3,
    Room = 4,
    Game = 5,
}
