// Stand-in for the MoPub Unity SDK 5.x's MoPubBase: the shared types (reward, consent status, networks, SDK configuration).
public class MoPubBase
{
    public class Reward
    {
        public string Label;
        public int Amount;
    }

    public class Consent
    {
        public enum Status
        {
            Unknown,
            ExplicitYes,
            ExplicitNo,
        }
    }

    public enum RewardedNetwork
    {
        Facebook,
        AdMob,
        Unity,
    }

    public class SdkConfiguration
    {
        public string AdUnitId;
        public RewardedNetwork[] NetworksToInit;
    }
}
