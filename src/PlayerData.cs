/// <summary>
/// The logged-in player's state, shared by every scene.
/// </summary>
public class PlayerData
{
    static PlayerData _instance;
    public static PlayerData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayerData();
            }
            return _instance;
        }
    }

    public int uid;
    public int vitRecoveryTime;
}
