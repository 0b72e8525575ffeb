// Stand-in for the Google Play Games plugin's turn-based client (PlayGamesPlatform.Instance.TurnBased), written
// from its caller in src/ (MnTurnMatch): an in-memory turn-based match service. Its calls need a signed-in
// account and change the matches as they ask; each answers through its callback (false when it can't be done).
// The other players are the host's: HOST members deliver an invitation and play their turns, and reach the game
// through the delegates of the client configuration, as the service's notifications do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMultiplayerClient
    {
        private static int count;

        private readonly PlayGamesPlatform platform;
        private readonly List<TurnBasedMatch> matches = new List<TurnBasedMatch>();
        private readonly List<Invitation> inbox = new List<Invitation>();

        internal TurnBasedMultiplayerClient(PlayGamesPlatform platform) { this.platform = platform; }

        /// <summary>A match of the signed-in player with maxOpponents auto-match slots; the creator plays first.</summary>
        public void CreateQuickMatch(uint minOpponents, uint maxOpponents, uint variant, Action<bool, TurnBasedMatch> callback)
        {
            if (!platform.authenticated || minOpponents < 1 || minOpponents > maxOpponents) { callback(false, null); return; }
            TurnBasedMatch match = NewMatch(platform.account, variant, maxOpponents, "p1");
            match.PendingParticipantId = match.SelfParticipantId;
            platform.Log("CreateQuickMatch " + match.MatchId);
            callback(true, match);
        }

        /// <summary>
        /// The inbox's user picks the oldest invitation (accepting it), else the oldest match in the player's turn,
        /// else the oldest in another's turn.
        /// </summary>
        public void AcceptFromInbox(Action<bool, TurnBasedMatch> callback)
        {
            if (platform.authenticated && inbox.Count > 0) { AcceptInvitation(inbox[0].InvitationId, callback); return; }
            TurnBasedMatch match = !platform.authenticated ? null
                : matches.Find(m => m.TurnStatus == MatchTurnStatus.MyTurn) ?? matches.Find(m => m.TurnStatus == MatchTurnStatus.TheirTurn && m.Self.Status == ParticipantStatus.Joined);
            callback(match != null, match);
        }

        public void AcceptInvitation(string invitationId, Action<bool, TurnBasedMatch> callback)
        {
            Invitation invitation = inbox.Find(i => i.InvitationId == invitationId);
            if (!platform.authenticated || invitation == null) { callback(false, null); return; }
            inbox.Remove(invitation);
            invitation.match.Self.Status = ParticipantStatus.Joined;
            platform.Log("AcceptInvitation " + invitationId);
            callback(true, invitation.match);
        }

        /// <summary>Stores data and passes the turn to pendingParticipantId (null: to an auto-match slot).</summary>
        public void TakeTurn(TurnBasedMatch match, byte[] data, string pendingParticipantId, Action<bool> callback)
        {
            bool done = MyTurn(match) && (pendingParticipantId == null
                ? match.AvailableAutomatchSlots > 0
                : match.Participants.Exists(p => p.ParticipantId == pendingParticipantId && p.Status != ParticipantStatus.Left));
            if (done)
            {
                match.Data = data;
                match.PendingParticipantId = pendingParticipantId;
                platform.Log("TakeTurn " + match.MatchId);
            }
            callback(done);
        }

        public void Finish(TurnBasedMatch match, byte[] data, MatchOutcome outcome, Action<bool> callback)
        {
            bool done = MyTurn(match);
            if (done) End(match, data);
            callback(done);
        }

        /// <summary>Leaves a match while another player has the turn.</summary>
        public void Leave(TurnBasedMatch match, Action<bool> callback)
        {
            bool done = platform.authenticated && match.TurnStatus == MatchTurnStatus.TheirTurn;
            if (done) match.Self.Status = ParticipantStatus.Left;
            callback(done);
        }

        /// <summary>Leaves a match in the player's turn, passing it on as TakeTurn does.</summary>
        public void LeaveDuringTurn(TurnBasedMatch match, string pendingParticipantId, Action<bool> callback)
        {
            TakeTurn(match, match.Data, pendingParticipantId, done =>
            {
                if (done) match.Self.Status = ParticipantStatus.Left;
                callback(done);
            });
        }

        private bool MyTurn(TurnBasedMatch match)
        {
            return platform.authenticated && match.TurnStatus == MatchTurnStatus.MyTurn;
        }

        private TurnBasedMatch NewMatch(Player creator, uint variant, uint automatchSlots, string selfId)
        {
            TurnBasedMatch match = new TurnBasedMatch("match-" + ++count, variant, automatchSlots, selfId);
            Seat(match, creator, ParticipantStatus.Joined);
            matches.Add(match);
            return match;
        }

        private static Participant Seat(TurnBasedMatch match, Player player, ParticipantStatus status)
        {
            Participant participant = new Participant("p" + (match.Participants.Count + 1), player, status);
            match.Participants.Add(participant);
            return participant;
        }

        private static void End(TurnBasedMatch match, byte[] data)
        {
            match.Data = data;
            match.PendingParticipantId = null;
            match.finished = true;
        }

        #region HOST
        /// <summary>
        /// HOST: inviter (a HostPlayer) starts a two-seat match of this variant with the device's account invited,
        /// and passes it the first turn: the invitation lands in the inbox and reaches the invitation delegate.
        /// </summary>
        public Invitation HostInvite(Player inviter, uint variant, bool shouldAutoAccept)
        {
            TurnBasedMatch match = NewMatch(inviter, variant, 0, "p2");
            match.PendingParticipantId = Seat(match, platform.account, ParticipantStatus.Invited).ParticipantId;
            Invitation invitation = new Invitation(match);
            inbox.Add(invitation);
            platform.Log("Invitation " + invitation.InvitationId);
            platform.config.invitationDelegate(invitation, shouldAutoAccept);
            return invitation;
        }

        /// <summary>
        /// HOST: the player whose turn it is plays it (for an auto-match slot, the first HostPlayer not in the
        /// match joins it): data, when not null, becomes the match's data; then the turn passes to the device's
        /// account, or the match ends when finish is true, and the match reaches the match delegate.
        /// False when the turn is not another player's, or no player is left to auto-match.
        /// </summary>
        public bool HostTurn(TurnBasedMatch match, byte[] data, bool finish, bool shouldAutoLaunch)
        {
            if (match.finished || match.TurnStatus != MatchTurnStatus.TheirTurn) return false;
            if (match.PendingParticipantId == null)
            {
                Player joiner = platform.players.Find(p => p != platform.account && !match.Participants.Exists(q => q.Player == p));
                if (joiner == null) return false;
                Seat(match, joiner, ParticipantStatus.Joined);
                match.AvailableAutomatchSlots--;
            }
            if (finish) End(match, data ?? match.Data);
            else
            {
                if (data != null) match.Data = data;
                match.PendingParticipantId = match.SelfParticipantId;
            }
            platform.Log("Turn of another player in " + match.MatchId);
            platform.config.matchDelegate(match, shouldAutoLaunch);
            return true;
        }
        #endregion
    }
}
