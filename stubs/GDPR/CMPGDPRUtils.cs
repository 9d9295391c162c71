// Stand-in for the CMP GDPR consent plugin: whether this device is in a GDPR-enforced country, from a setting.
using System;

public class CMPGDPRUtils
{
    private static CMPGDPRUtils _instance;
    public static CMPGDPRUtils Instance { get { return _instance ?? (_instance = new CMPGDPRUtils()); } }

    /// <summary>
    /// GAME_GDPR = "1" or "true" answers true; anything else, or unset, false.
    /// </summary>
    public bool checkIsGDPREnforcedCountry()
    {
        string env = Environment.GetEnvironmentVariable("GAME_GDPR");
        return env == "1" || string.Equals(env, "true", StringComparison.OrdinalIgnoreCase);
    }
}
