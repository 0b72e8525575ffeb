/*
 * Initializes and activates the Google Play Games platform when the component starts, and relays
 * its invitation and turn-based match callbacks into static actions that other code can subscribe
 * to. Received invitation data is kept in static fields before the matching action fires, and
 * turn-match data is written into MnTurnMatch first, so handlers can read it. It also opens the
 * Play Games leaderboard and achievements screens.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace xLib
{
    public class MnPlayService : Singleton<MnPlayService>
    {
        #region VAR
        /// <summary>
        /// Actions start as empty lambdas so they can be invoked when no subscribers are attached.
        /// </summary>
        public static System.Action  onInvitationReceive = () => {};
        public static System.Action  onInvitationAccept  = () => {};
        public static System.Action  onInvitationDecline = () => {};

        public static System.Action  onTurnMatchGot = () => {};
        
        /// <summary>
        /// Setup reads this once at Start, so it must be set before then to affect platform
        /// logging.
        /// </summary>
        public bool isDebug;
        
        public static bool                 shouldAutoAccept;
        public static Invitation   invitation;
        #endregion
            
        #region UNITY
        private void Start() { Setup(); }
        #endregion
        
        #region METHOD
        private void Setup()
        {
            Debug.Log("MnPlayService Setup");
            
            // Both delegates go into the configuration, which has to be passed to
            // InitializeInstance before Activate is called.
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
                .WithInvitationDelegate(OnInvitationReceive)
                .WithMatchDelegate(OnTurnMatchGot)
                .Build();
            
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = isDebug;
            PlayGamesPlatform.Activate();
        }

        public void ShowLeaderboardUI(string id)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(id);
        }

        public void ShowAchievementsUI(string id)
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
        #endregion
                
        #region CALLBACK
        private static void OnInvitationReceive(Invitation invitationCome, bool shouldAutoAcceptCome)
        {
            Debug.Log("OnInvitationReceive: " + shouldAutoAcceptCome);
            
            shouldAutoAccept = shouldAutoAcceptCome;
            invitation       = invitationCome;
            
            onInvitationReceive();
           
            // When the platform requests auto-accept, the accept action fires right after the
            // receive action, with no other call needed.
            if (shouldAutoAccept) 
            {
                OnInvitationAccept();
            }
        }
        
        private static void OnInvitationAccept()
        {
            Debug.Log("OnInvitationAccept");
            
            onInvitationAccept();
        }
        
        public static void OnInvitationDecline()
        {
            Debug.Log("OnInvitationDecline");
            
            onInvitationDecline();
        }

        private static void OnTurnMatchGot(TurnBasedMatch turnMatchGot, bool shouldAutoLaunchCome)
        {
            Debug.Log("OnTurnMatchGot: " + shouldAutoLaunchCome);
            
            MnTurnMatch.shouldAutoLaunch = shouldAutoLaunchCome;
            MnTurnMatch.match            = turnMatchGot;
            
            onTurnMatchGot();
        }
        #endregion
    }
}
