// Stand-in for the easyads plug-in's AppCenter (an in-app web page over the game): no page is shown
// here, the URL it would open is recorded.
using System.Collections.Generic;

namespace pt.easyads
{
    public static class AppCenter
    {
        /// <summary>The URLs show was asked to open, oldest first.</summary>
        public static readonly List<string> Shown = new List<string>();

        public static void show(string url)
        {
            Shown.Add(url);
            UnityEngine.Debug.Log("AppCenter.show " + url);
        }
    }
}
