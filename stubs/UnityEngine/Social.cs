// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (GameCenter): no platform account
// here, so the local user is never authenticated and nothing is reported or loaded.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (callback != null) callback(false);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            if (callback != null) callback(new IAchievement[0]);
        }

        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get { return false; } }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
    }

    public interface IAchievement
    {
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public static class GameCenterPlatform
    {
        /// <summary>Only a setting of the platform's banner; there is no platform here.</summary>
        public static void ShowDefaultAchievementCompletionBanner(bool value) { }
    }
}
