// Stand-in for the engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms, and the Game Center
// platform's leaderboard call), written from its callers in src/ (MnSocial, MnGameCenter) and from
// PlayGamesPlatform, which makes itself the active platform. Until a platform is activated, the engine's own local
// platform is active: its user is this machine's user.
using System;

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { AllTime }

    public interface ILocalUser
    {
        string userName { get; }
        Texture2D image { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
    }

    /// <summary>The engine's local platform; signing in always succeeds, as the machine's user (who has no photo).</summary>
    public class Local : ISocialPlatform
    {
        private readonly LocalUser user = new LocalUser();

        /// <summary>HOST: the UI opened last, "achievements"; null for none.</summary>
        public string shownUI;

        public ILocalUser localUser { get { return user; } }

        public void ShowAchievementsUI() { Show("achievements"); }

        private void Show(string ui)
        {
            shownUI = ui;
            Debug.Log("Social: show " + ui);
        }

        private class LocalUser : ILocalUser
        {
            private bool authenticated;

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }

            public string userName { get { return authenticated ? Environment.UserName : ""; } }

            public Texture2D image { get { return null; } }
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public static class GameCenterPlatform
    {
        /// <summary>HOST: the leaderboard opened last, "leaderboard " and its id; null for none.</summary>
        public static string shownUI;

        public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope)
        {
            shownUI = "leaderboard " + leaderboardID;
            Debug.Log("Game Center: show " + shownUI + " (" + timeScope + ")");
        }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}
