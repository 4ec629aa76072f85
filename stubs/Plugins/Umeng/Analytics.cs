// Stand-in for the Umeng analytics SDK (namespace Umeng): Analytics and GA with the calls the game
// makes. Analytics records nothing here, so every call does nothing.
namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { }
        public static void SetLogEnabled(bool value) { }
        public static void Event(string eventId) { }
        public static void Event(string eventId, string label) { }
        public static void PageBegin(string pageName) { }
        public static void PageEnd(string pageName) { }
    }

    public static class GA
    {
        public enum PaySource { Source21 }
        public enum BonusSource { Source10 }

        public static void ProfileSignIn(string userId) { }
        public static void ProfileSignIn(string userId, string provider) { }
        public static void Pay(double cash, PaySource source, double coin) { }
        public static void Pay(double cash, PaySource source, string item, int amount, double price) { }
        public static void SetUserLevel(int level) { }
        public static void Bonus(double coin, BonusSource source) { }
        public static void Bonus(string item, int amount, double price, BonusSource source) { }
        public static void StartLevel(string level) { }
        public static void FinishLevel(string level) { }
        public static void FailLevel(string level) { }
        public static void Buy(string item, int amount, double price) { }
        public static void Use(string item, int amount, double price) { }
    }
}
