/*
 * Runs a Google Play Games turn-based match. Matches come from a quick match, the inbox, an
 * accepted invitation or MnPlayService, and all of them end in OnMatchGot. That method stores the
 * match and rebuilds InfoMatch from the match data. It then raises the static events in order:
 * start for a new match, then either finish or turn start followed by your turn or the other
 * player's turn. TakeTurn and Finish write infoMatch back serialized, and LeaveMatch leaves the
 * match and clears the shared static state. The instance supplies the variant and opponent counts,
 * so ins must exist before a match is created or received.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using xLib.Multi;
using xLib.Serialization.Generic;

namespace xLib
{
    /// <summary>
    /// What the game keeps in a turn-based match's data: one profile per seat.
    /// </summary>
    [Serializable]
    public class InfoMatch : ISerializable
    {
        public OnlineProfile[] onlineProfile;

        public InfoMatch(int seats)
        {
            // Zero seats gives an empty array, and a negative count throws.
            onlineProfile = new OnlineProfile[seats];
            for (int i = 0; i < seats; i++) {
                onlineProfile[i] = new OnlineProfile();
            }
        }

        /// <summary>
        /// Reads back under the same key that GetObjectData writes.
        /// </summary>
        public InfoMatch(SerializationInfo info, StreamingContext context)
        {
            info.TryGetObject( "onlineProfile", ref onlineProfile );
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue( "onlineProfile", onlineProfile );
        }
    }

    public class MnTurnMatch : Singleton<MnTurnMatch>
    {
        #region VAR
        public static Action onMatchStart       = () => {};
        public static Action onTurnStart        = () => {};
        public static Action onTurnYour         = () => {};
        public static Action onTurnOther        = () => {};
        public static Action onTurnEnd          = () => {};
        public static Action onMatchFinish      = () => {};
        public static Action onMatchLeave       = () => {};
        public static Action onMatchClear       = () => {};
        public static Action onInvitationAccept = () => {};

        public static TurnBasedMatch match;
        public static InfoMatch      infoMatch;
        public static bool           shouldAutoLaunch;

        /// <summary>
        /// The id of the match got last: a match with another id is a new one.
        /// </summary>
        private static string matchId;

        /// <summary>
        /// Overwritten from every match received, so after OnMatchGot it holds that match's
        /// variant.
        /// </summary>
        public uint variant = 1;
        public uint minOpponent = 1;
        public uint maxOpponent = 1;
        #endregion

        #region UNITY
        /// <summary>
        /// Subscribes only while enabled, so a disabled manager ignores accepted invitations and
        /// matches announced by MnPlayService.
        /// </summary>
        private void OnEnable()  { Register(true); }
        private void OnDisable() { Register(false); }
        #endregion

        #region METHOD
        private void Register(bool value)
        {
            if (value) { MnPlayService.onInvitationAccept += OnInvitationAccept; MnPlayService.onTurnMatchGot += OnTurnMatchGot; }
            else       { MnPlayService.onInvitationAccept -= OnInvitationAccept; MnPlayService.onTurnMatchGot -= OnTurnMatchGot; }
        }

        public static void CreateNewMatch()
        {
            PlayGamesPlatform.Instance.TurnBased.CreateQuickMatch( ins.minOpponent, ins.maxOpponent, ins.variant, OnMatchGot );
        }

        public static void AcceptFromInbox()
        {
            PlayGamesPlatform.Instance.TurnBased.AcceptFromInbox( OnMatchGot );
        }

        public static void TakeTurn()
        {
            // Requires match and infoMatch from an earlier OnMatchGot; the next participant id is
            // null when the turn goes to an open auto-match slot.
            PlayGamesPlatform.Instance.TurnBased.TakeTurn( match, StSerializer.Serialize( infoMatch ), NextParticipantId(), OnTurnEnd );
        }

        public static void Finish()
        {
            PlayGamesPlatform.Instance.TurnBased.Finish( match, StSerializer.Serialize( infoMatch ), new MatchOutcome(), OnMatchFinish );
        }

        public static void LeaveMatch()
        {
            // With no match there is nothing to leave and no events are raised.
            if (match == null) {
                return;
            }

            // A finished match has nobody to leave; otherwise the turn, when it is ours, passes on.
            if (match.Status != MatchStatus.Complete)
            {
                if (match.TurnStatus == MatchTurnStatus.MyTurn) { PlayGamesPlatform.Instance.TurnBased.LeaveDuringTurn( match, NextParticipantId(), OnLeave ); }
                else                                            { PlayGamesPlatform.Instance.TurnBased.Leave( match, OnLeave ); }
            }

            // Raised before the fields are cleared, so listeners can still read the match; it also
            // fires for a completed match, which only skips the leave call.
            onMatchLeave();

            match     = null;
            infoMatch = null;
            // Clearing the id makes the same match count as new, and raise onMatchStart, if it
            // arrives again.
            matchId   = null;

            onMatchClear();
        }

        /// <summary>
        /// The next seat in turn: the next participant, else an open auto-match slot (null), else the first one.
        /// </summary>
        private static string NextParticipantId()
        {
            // For participants A, B and C with self B, the index is 1 and next is 2, giving C;
            // with self C, next is 3, so an open slot gives null and otherwise the turn returns to
            // A; if self is missing, next is 0, giving A.
            int next = match.Participants.FindIndex( p => p.ParticipantId == match.SelfParticipantId ) + 1;

            if (next < match.Participants.Count) {
                return match.Participants[next].ParticipantId;
            }

            return match.AvailableAutomatchSlots > 0 ? null : match.Participants[0].ParticipantId;
        }
        #endregion

        #region CALLBACK
        private void OnInvitationAccept()
        {
            // Taken from the invitation first; OnMatchGot later replaces it with the variant of
            // the match.
            variant = MnPlayService.invitation.Variant;
            PlayGamesPlatform.Instance.TurnBased.AcceptInvitation( MnPlayService.invitation.InvitationId, OnMatchGot );

            onInvitationAccept();
        }

        private void OnTurnMatchGot()
        {
            // MnPlayService has set match already; every match that arrives is taken up.
            OnMatchGot();
        }

        private static void OnMatchGot(bool success, TurnBasedMatch matchGot)
        {
            Debug.Log("OnMatchGot: " + success);

            // A failed request is only logged, and the previous match stays in place.
            if (!success) {
                return;
            }

            match = matchGot;
            OnMatchGot();
        }

        private static void OnMatchGot()
        {
            // The comparison must come before matchId is overwritten, or every match would look
            // old.
            bool isNew = match.MatchId != matchId;
            matchId = match.MatchId;
            ins.variant = match.Variant;

            // A match nobody has written to yet gets a profile for each seat, taken or open.
            if (match.Data == null || match.Data.Length == 0) {
                // Two participants and one open slot give three profiles, so a seat filled later
                // already has a profile.
                infoMatch = new InfoMatch( match.Participants.Count + (int)match.AvailableAutomatchSlots );
            } else {
                // Throws if the data does not deserialize to an InfoMatch.
                infoMatch = (InfoMatch)StSerializer.Deserialize( match.Data );
            }

            // All profiles are refreshed before any event fires, so listeners see them already
            // refreshed.
            foreach (OnlineProfile profile in infoMatch.onlineProfile) {
                profile.Refresh();
            }

            if (isNew) {
                onMatchStart();
            }

            // A completed match raises no turn events; one received for the first time raises
            // onMatchStart and then onMatchFinish.
            if (match.Status == MatchStatus.Complete) {
                onMatchFinish();
                return;
            }

            onTurnStart();

            if (match.TurnStatus == MatchTurnStatus.MyTurn) { onTurnYour(); }
            else                                            { onTurnOther(); }
        }

        /// <summary>
        /// A failed turn raises nothing and is not logged.
        /// </summary>
        private static void OnTurnEnd(bool success)
        {
            if (success) {
                onTurnEnd();
            }
        }

        private static void OnMatchFinish(bool success)
        {
            if (success) {
                onMatchFinish();
            }
        }

        /// <summary>
        /// Only logs; LeaveMatch has already raised its events and cleared the state whatever the
        /// outcome.
        /// </summary>
        private static void OnLeave(bool success)
        {
            Debug.Log("OnLeave: " + success);
        }
        #endregion
    }
}
