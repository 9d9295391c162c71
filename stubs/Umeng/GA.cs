// Stand-in for the Umeng game-analytics (GA) Unity SDK: prints each call to the log.
namespace Umeng
{
    /// <summary>
    /// Each call here only writes to the Unity log and keeps no state, whereas Umeng's GA SDK
    /// reports these sign-in, payment, item and level events to its analytics service.
    /// </summary>
    public static class GA
    {
        // No member is named by the game; it only passes the type along.
        public enum PaySource
        {
        }

        public enum BonusSource
        {
            Source4 = 4,
            Source7 = 7,
            Source8 = 8,
            Source10 = 10,
            Source11 = 11,
        }

        public static void ProfileSignIn(string userId, string provider)
        {
            Analytics.Log("ProfileSignIn " + userId + " " + provider);
        }

        public static void ProfileSignOff()
        {
            Analytics.Log("ProfileSignOff");
        }

        public static void Pay(double cash, PaySource source, double coin)
        {
            Analytics.Log(string.Format("Pay cash={0} source={1} coin={2}", cash, source, coin));
        }

        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            Analytics.Log(string.Format("Pay cash={0} source={1} item={2} amount={3} price={4}", cash, source, item, amount, price));
        }

        public static void Buy(string item, int amount, double price)
        {
            Analytics.Log(string.Format("Buy item={0} amount={1} price={2}", item, amount, price));
        }

        public static void Use(string item, int amount, double price)
        {
            Analytics.Log(string.Format("Use item={0} amount={1} price={2}", item, amount, price));
        }

        public static void Bonus(double coin, BonusSource source)
        {
            Analytics.Log(string.Format("Bonus coin={0} source={1}", coin, source));
        }

        public static void Bonus(string item, int amount, double price, BonusSource source)
        {
            Analytics.Log(string.Format("Bonus item={0} amount={1} price={2} source={3}", item, amount, price, source));
        }

        public static void SetUserLevel(int level)
        {
            Analytics.Log("SetUserLevel " + level);
        }

        public static void StartLevel(string level)
        {
            Analytics.Log("StartLevel " + level);
        }

        public static void FinishLevel(string level)
        {
            Analytics.Log("FinishLevel " + level);
        }

        public static void FailLevel(string level)
        {
            Analytics.Log("FailLevel " + level);
        }
    }
}
