// Stand-in for the analytics service, which is not rebuilt: the screen name is printed and recorded.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static string screen;

        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            screen = screenName;
            Console.WriteLine("analytics screen: " + screenName);
        }
    }
}
