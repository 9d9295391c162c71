/// <summary>
/// The game server connection.
/// </summary>
public class SocketManager
{
    static SocketManager _instance;
    public static SocketManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SocketManager();
            }
            return _instance;
        }
    }

    public void Close()
    {
    }
}
