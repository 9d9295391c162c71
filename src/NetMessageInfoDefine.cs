/// <summary>
/// Error codes of the network layer (negative, raised by the client) and of the login server.
/// </summary>
public class NetMessageInfoDefine
{
    public const int Error_Net_Code = -1;
    public const int Error_Net_TimeOut = -2;
    public const int unknown_error = 1;
    public const int S2C_Fail_AccountAlreadyExist = 1001;
    public const int S2C_Fail_InvalidAccountName = 1002;
    public const int S2C_Fail_InvalidPassword = 1003;
    public const int S2C_Fail_KickOff = 1006;
    public const int S2C_Fail_AccountNotExist = 1007;
    public const int S2C_Fail_WrongPassword = 1008;
    public const int S2C_Fail_AccountAlreadyConnected = 1009;
    public const int S2C_Fail_InvalidSession = 1010;
    public const int S2C_Fail_ServerInstanceIsFull = 1012;
    public const int S2C_Fail_NotAutheticated = 1013;
}
