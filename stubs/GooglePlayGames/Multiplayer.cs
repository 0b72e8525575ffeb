// Stand-in for the Google Play Games plugin (namespace GooglePlayGames.BasicApi.Multiplayer), written from its
// callers in src/ (MnPlayService, MnTurnMatch, OnlineProfileUI): the matches, seats, players and invitations of
// the in-memory turn-based service (see TurnBased.cs). A match object is the service's own record of it, so it
// reads the match as it is now, seen from the account signed in on this device.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);

    public enum MatchStatus { Active, Complete }

    public enum MatchTurnStatus { Complete, Invited, MyTurn, TheirTurn }

    public enum ParticipantStatus { Invited, Joined, Left }

    /// <summary>A player of the service; the photo (PNG bytes) is the avatar it keeps for them.</summary>
    public class Player
    {
        private readonly byte[] photo;

        internal Player(string name, byte[] photo)
        {
            userName = name;
            this.photo = photo;
        }

        public string userName { get; private set; }

        /// <summary>The photo, once LoadImage has loaded it.</summary>
        public Texture2D image { get; private set; }

        /// <summary>Loads the player's photo into image; false when the player has none or it is no image.</summary>
        public void LoadImage(Action<bool> callback)
        {
            Texture2D texture = new Texture2D(2, 2);
            bool loaded = photo != null && texture.LoadImage(photo);
            if (loaded) image = texture;
            callback(loaded);
        }
    }

    public class Participant
    {
        internal Participant(string id, Player player, ParticipantStatus status)
        {
            ParticipantId = id;
            Player = player;
            Status = status;
        }

        public string ParticipantId { get; private set; }
        public string DisplayName { get { return Player.userName; } }
        public Player Player { get; private set; }
        public ParticipantStatus Status { get; internal set; }
    }

    public class Invitation
    {
        internal readonly TurnBasedMatch match;

        internal Invitation(TurnBasedMatch match) { this.match = match; }

        public string InvitationId { get { return "invitation-" + match.MatchId; } }
        public uint Variant { get { return match.Variant; } }
    }

    /// <summary>The results of a finished match (this service keeps none).</summary>
    public class MatchOutcome
    {
    }

    public class TurnBasedMatch
    {
        internal bool finished;

        internal TurnBasedMatch(string id, uint variant, uint automatchSlots, string selfId)
        {
            MatchId = id;
            Variant = variant;
            AvailableAutomatchSlots = automatchSlots;
            SelfParticipantId = selfId;
            Participants = new List<Participant>();
        }

        public string MatchId { get; private set; }
        public uint Variant { get; private set; }
        public byte[] Data { get; internal set; }
        public List<Participant> Participants { get; private set; }
        public string SelfParticipantId { get; private set; }

        /// <summary>Whose turn it is; null while an auto-match slot is to play, or when the match is over.</summary>
        public string PendingParticipantId { get; internal set; }
        public uint AvailableAutomatchSlots { get; internal set; }

        public MatchStatus Status { get { return finished ? MatchStatus.Complete : MatchStatus.Active; } }

        public MatchTurnStatus TurnStatus
        {
            get
            {
                if (finished) return MatchTurnStatus.Complete;
                if (Self.Status == ParticipantStatus.Invited) return MatchTurnStatus.Invited;
                return PendingParticipantId == SelfParticipantId ? MatchTurnStatus.MyTurn : MatchTurnStatus.TheirTurn;
            }
        }

        internal Participant Self { get { return Participants.Find(p => p.ParticipantId == SelfParticipantId); } }
    }
}
