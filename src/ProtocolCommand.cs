/// <summary>
/// Message ids: a request and its reply share one id; the server pushes under its own ids.
/// </summary>
public enum ProtocolCommand
{
    protobuf_Login = 1,
    protobuf_GetRoles = 2,
    protobuf_CreatRole = 3,
    protobuf_EnterGame = 4,
    protobuf_QueryVitality = 5,
    protobuf_UploadData = 6,
    protobuf_Ping = 7,
    protobuf_ErrorCode = 8,
    protobuf_UpProps = 9,
    protobuf_RedDot = 10,
    protobuf_ChangePhotonServer = 11,
    protobuf_EnterLobby = 12,
    protobuf_LeaveLobby = 13,
    protobuf_BattleBegin = 14,
    protobuf_BattleEnd = 15,
    protobuf_GetCurrentRank = 16,
    protobuf_UnityAD = 17,
    protobuf_UnityADFinish = 18,
    protobuf_UpdateVitality = 19,
    protobuf_GetVitality = 20,
    protobuf_ClearRole = 21,
    protobuf_TaskInfo = 22,
    protobuf_GetReward = 23,
}
