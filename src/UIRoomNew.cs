using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The room view shown after the server's battle begin: joins the Photon room the server named,
/// waits for the room's players, then the master client loads the map for everyone.
/// </summary>
public class UIRoomNew : MonoBehaviour
{
    // Seconds to wait for the connection and the room, then for the other players.
    public float connectTimeOut = 5f;
    public float waitPlayersTime = 5f;

    public void JoinRoom()
    {
        StopAllCoroutines();
        StartCoroutine(JoinRoomLogic(PlayerData.Instance.roomName, PlayerData.Instance.roomPlayerCount));
    }

    IEnumerator JoinRoomLogic(string roomName, int playerCount)
    {
        // One frame first, so that a reconnect after a disconnect this frame has begun.
        yield return null;
        yield return WaitFor(() => !PhotonNetwork.connecting, connectTimeOut);
        // A room left from the last match (a match against bots stays in it) is left first.
        if (PhotonNetwork.inRoom)
        {
            PhotonNetwork.LeaveRoom();
        }
        yield return WaitFor(() => !PhotonNetwork.connected || PhotonNetwork.connectedAndReady, connectTimeOut);

        RoomOptions options = new RoomOptions();
        options.MaxPlayers = (byte)playerCount;
        if (PhotonNetwork.connectedAndReady && PhotonNetwork.JoinOrCreateRoom(roomName, options, TypedLobby.Default))
        {
            yield return WaitFor(() => PhotonNetwork.inRoom, connectTimeOut);
            yield return WaitFor(() => IsRoomReady(playerCount), waitPlayersTime);
        }

        if (!PhotonNetwork.inRoom)
        {
            // Without Photon the map is played against bots (GameMain finds no room).
            Debug.Log("[UIRoomNew] no Photon room, loading Map");
            SceneManager.LoadScene("Map");
        }
        else if (PhotonNetwork.isMasterClient)
        {
            // The other clients follow this load (PhotonNetwork.automaticallySyncScene).
            Debug.Log("[UIRoomNew] room " + roomName + " with " + PhotonNetwork.room.PlayerCount + "/" + playerCount + " players, loading Map");
            PhotonNetwork.LoadLevel("Map");
        }
    }

    bool IsRoomReady(int playerCount)
    {
        if (!PhotonNetwork.inRoom)
        {
            return true;
        }
        return PhotonNetwork.room.PlayerCount >= playerCount;
    }

    IEnumerator WaitFor(Func<bool> isDone, float timeOut)
    {
        for (float time = 0; !isDone() && time < timeOut; time += Time.deltaTime)
        {
            yield return null;
        }
    }
}
