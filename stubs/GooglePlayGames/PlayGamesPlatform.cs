// Stand-in for the Google Play Games plugin (namespace GooglePlayGames), written from its callers in src/
// (MnPlayService, MnTurnMatch, MnSocial): the platform of an in-memory Play Games service on this device.
// Members marked HOST are not the plugin's: a test or example uses them to be the rest of the world.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;

        public static bool DebugLogEnabled;

        internal readonly PlayGamesClientConfiguration config;
        internal readonly List<Player> players = new List<Player>();
        internal Player account;
        internal bool authenticated;
        private readonly PlayGamesLocalUser user;

        /// <summary>The turn-based client (the plugin's type is the interface ITurnBasedMultiplayerClient).</summary>
        public readonly TurnBasedMultiplayerClient TurnBased;

        /// <summary>HOST: the UI opened last: "leaderboard ID", "leaderboard" or "achievements"; null for none.</summary>
        public string shownUI;

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            config = configuration;
            user = new PlayGamesLocalUser(this);
            TurnBased = new TurnBasedMultiplayerClient(this);
        }

        /// <summary>A new configuration starts a new session of the service: no players, matches or invitations.</summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform(configuration);
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) instance = new PlayGamesPlatform(new PlayGamesClientConfiguration());
                return instance;
            }
        }

        /// <summary>Makes Play Games the engine's social platform (Social.Active).</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Instance.Log("Activate");
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void ShowLeaderboardUI(string leaderboardId) { Show("leaderboard " + leaderboardId); }

        public void ShowAchievementsUI() { Show("achievements"); }

        private void Show(string ui)
        {
            if (!authenticated) { Debug.LogWarning("PlayGames: " + ui + " needs a signed-in user"); return; }
            shownUI = ui;
            Log("Show " + ui);
        }

        internal void Log(string text)
        {
            if (DebugLogEnabled) Debug.Log("PlayGames: " + text);
        }

        #region HOST
        /// <summary>HOST: a player of the service (an inviter, or one waiting for a quick match); photo is PNG bytes or null.</summary>
        public Player HostPlayer(string name, byte[] photo)
        {
            Player player = new Player(name, photo);
            players.Add(player);
            return player;
        }

        /// <summary>HOST: a player whose account is on this device, so that signing in succeeds as them.</summary>
        public Player HostAccount(string name, byte[] photo)
        {
            account = HostPlayer(name, photo);
            return account;
        }
        #endregion
    }

    /// <summary>The user signed in on this device; signing in fails while the device has no account.</summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        private readonly PlayGamesPlatform platform;

        internal PlayGamesLocalUser(PlayGamesPlatform platform) { this.platform = platform; }

        public void Authenticate(System.Action<bool> callback)
        {
            platform.authenticated = platform.account != null;
            if (platform.authenticated) platform.account.LoadImage(loaded => { });
            platform.Log("Authenticate: " + platform.authenticated);
            callback(platform.authenticated);
        }

        public string userName { get { return platform.authenticated ? platform.account.userName : ""; } }

        public Texture2D image { get { return platform.authenticated ? platform.account.image : null; } }
    }
}
