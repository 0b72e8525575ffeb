// Stand-in for the Google Play Games plugin (namespace GooglePlayGames.BasicApi), written from its caller in
// src/ (MnPlayService): the client configuration that carries the invitation and match delegates.
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    public class PlayGamesClientConfiguration
    {
        internal InvitationReceivedDelegate invitationDelegate = (invitation, shouldAutoAccept) => { };
        internal MatchDelegate matchDelegate = (match, shouldAutoLaunch) => { };

        public class Builder
        {
            private readonly PlayGamesClientConfiguration config = new PlayGamesClientConfiguration();

            public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
            {
                config.invitationDelegate = invitationDelegate;
                return this;
            }

            public Builder WithMatchDelegate(MatchDelegate matchDelegate)
            {
                config.matchDelegate = matchDelegate;
                return this;
            }

            public PlayGamesClientConfiguration Build() { return config; }
        }
    }
}
