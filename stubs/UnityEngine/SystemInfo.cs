// Stand-in for UnityEngine.SystemInfo: this machine's name as the device model, and an id kept in the data folder.
using System;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }

        public static string deviceUniqueIdentifier
        {
            get
            {
                if (!PlayerPrefs.HasKey("deviceUniqueIdentifier")) PlayerPrefs.SetString("deviceUniqueIdentifier", Guid.NewGuid().ToString("N"));
                return PlayerPrefs.GetString("deviceUniqueIdentifier");
            }
        }
    }
}
