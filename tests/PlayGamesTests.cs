/*
 * Drives the turn-based match, invitation and social modules against a hosted PlayGamesPlatform.
 * The constructor builds one scene with the play, match, social, Game Center, localize, platform
 * id and atlas managers, steps once, registers the local account "Me" and a player "Bob", and logs
 * in through ButtonLogin, so every test starts signed in. Relay components subscribe to match
 * events and write names into a shared log. Expect compares and clears that log, so each check
 * sees only the events raised since the one before.
 */
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
using xLib.Google.PlayGames.MultiTurn;
using xLib.Info;
using xLib.Multi;
using xLib.UnityEvents;
using xLib.xSocial;
using Xunit;

namespace xLib.Tests
{
    public class PlayGamesTests
    {
        readonly List<string> log = new List<string>();
        readonly PlayGamesPlatform pg;
        readonly TurnBasedMultiplayerClient tb;
        readonly Player bob;

        public PlayGamesTests()
        {
            Helper.Reset();
            // MnTurnMatch.match is static and would otherwise carry a match over from an earlier
            // test.
            MnTurnMatch.match = null;
            Helper.Scene(() =>
            {
                Helper.Add<MnPlayService>(); Helper.Add<MnTurnMatch>(); Helper.Add<MnSocial>(); Helper.Add<MnGameCenter>();
                Helper.Add<MnLocalize>();
                // The "top" key maps to LB on Android and GC on iOS; SocialLogsInAndOpensBoards
                // reads both ids.
                Helper.Add<MnIdPlatform>().info = new[] { new InfoIdPlatform { key = "top", idAndroid = "LB", idIOS = "GC" } };
                var photo = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
                // This atlas sprite is what an empty seat shows, as ProfilesShowSeats checks by
                // this name.
                photo.name = "DefaultPhoto-1";
                Helper.Add<MnAtlas>().sprite = new[] { photo };
            });
            EngineHost.Step();
            pg = PlayGamesPlatform.Instance;
            tb = pg.TurnBased;
            // Photo sizes tell the players apart later: Me has a 4 by 4 texture, Bob an 8 by 6
            // one.
            pg.HostAccount("Me", new Texture2D(4, 4).EncodeToPNG());
            bob = pg.HostPlayer("Bob", new Texture2D(8, 6).EncodeToPNG());
            Helper.Add<ButtonLogin>().OnClick();
        }

        /// <summary>A relay of variant that logs its name, or "wrong" when variant is 4.</summary>
        void Relay<T>(uint variant) where T : Component
        {
            // Going through dynamic lets one helper set variant and onCondition on whichever relay
            // type T is.
            dynamic relay = Helper.Add<T>();
            relay.variant = variant;
            // No match or invitation in these tests uses variant 4, so "wrong" in the log means a
            // relay fired for a variant it was not set to.
            string name = variant == 4 ? "wrong" : typeof(T).Name;
            ((UnityEvent)relay.onCondition).AddListener(() => log.Add(name));
        }

        void Expect(string events)
        {
            // Entries are joined with single spaces, so both order and count must match exactly.
            Assert.Equal(events, string.Join(" ", log));
            log.Clear();
        }

        [Fact]
        public void InvitationsArriveAndAreAccepted()
        {
            // The login in the constructor made the Play Games platform the active social
            // platform.
            Assert.Same(pg, Social.Active);
            Relay<OnInvitationAccept>(0); Relay<OnInvitationAccept>(5); Relay<OnInvitationAccept>(4);
            MnPlayService.onInvitationReceive += () => log.Add("receive");

            // With its last argument false the invitation only raises receive; no match exists
            // until the inbox button opens it.
            tb.HostInvite(bob, 5, false);
            Expect("receive");
            Assert.Null(MnTurnMatch.match);
            Helper.Add<ButtonInbox>().OnClick();
            Assert.Equal(MatchTurnStatus.MyTurn, MnTurnMatch.match.TurnStatus);
            Assert.Equal("Bob", MnTurnMatch.match.Participants[0].DisplayName);

            var invitation = tb.HostInvite(bob, 5, true);
            // With true the invitation is accepted on arrival; the relays of variant 0 and 5 both
            // fire, the one of variant 4 does not.
            Expect("receive OnInvitationAccept OnInvitationAccept");
            Assert.Equal(invitation.InvitationId, "invitation-" + MnTurnMatch.match.MatchId);
            Assert.Equal(MatchTurnStatus.MyTurn, MnTurnMatch.match.TurnStatus);
        }

        [Fact]
        public void MatchesRunTurnByTurn()
        {
            // Each event gets one relay of variant 3 and one of variant 4; the match uses 3, so
            // every expected name appears once.
            foreach (uint variant in new uint[] { 3, 4 })
            {
                Relay<OnMatchStart>(variant); Relay<OnTurnStart>(variant); Relay<OnTurnYour>(variant); Relay<OnTurnOther>(variant);
                Relay<OnTurnEnd>(variant); Relay<OnMatchFinish>(variant); Relay<OnMatchLeave>(variant); Relay<OnMatchClear>(variant);
            }
            var button = Helper.Add<ButtonTurnMatch>();
            // Two opponents plus the local player give the three profiles checked below.
            button.variant = 3; button.minOpponent = 2; button.maxOpponent = 2;
            button.OnClick();
            var match = MnTurnMatch.match;
            Assert.Equal(3u, match.Variant);
            Assert.Equal(3, MnTurnMatch.infoMatch.onlineProfile.Length);
            Expect("OnMatchStart OnTurnStart OnTurnYour");

            var info = MnTurnMatch.infoMatch;
            // The score is set on this copy of infoMatch before the turn passes; after the turn
            // returns, a new infoMatch still holds 7.
            info.onlineProfile[2].score = 7;
            MnTurnMatch.TakeTurn();
            Expect("OnTurnEnd");
            // Opening the inbox while the turn is away raises a turn start for the other player.
            Helper.Add<ButtonInbox>().OnClick();
            Expect("OnTurnStart OnTurnOther");
            tb.HostTurn(match, null, false, true);
            Expect("OnTurnStart OnTurnYour");
            Assert.NotSame(info, MnTurnMatch.infoMatch);
            Assert.Equal(7, MnTurnMatch.infoMatch.onlineProfile[2].score);

            MnTurnMatch.Finish();
            Expect("OnMatchFinish");
            Helper.Add<xTurnMatch>().LeaveMatch();
            Expect("OnMatchLeave OnMatchClear");
            Assert.Null(MnTurnMatch.infoMatch);

            // Two single-opponent matches, second and third, are each started and passed on, so
            // neither is current when hosted turns come back.
            button.minOpponent = button.maxOpponent = 1;
            button.OnClick();
            MnTurnMatch.infoMatch.onlineProfile[0].score = 5;
            MnTurnMatch.TakeTurn();
            var second = MnTurnMatch.match;
            button.OnClick();
            MnTurnMatch.TakeTurn();
            var third = MnTurnMatch.match;
            log.Clear();
            // Returning to a match that is not current raises the same events as starting one, and
            // the score 5 written before the turn passed is restored.
            Assert.True(tb.HostTurn(second, null, false, false));
            Expect("OnMatchStart OnTurnStart OnTurnYour");
            Assert.Same(second, MnTurnMatch.match);
            Assert.Equal(5, MnTurnMatch.infoMatch.onlineProfile[0].score);
            MnTurnMatch.LeaveMatch();
            Expect("OnMatchLeave OnMatchClear");
            // Leaving marks the local seat Left and hands the pending turn to the other
            // participant.
            Assert.Equal((ParticipantStatus.Left, second.Participants[1].ParticipantId), (second.Participants[0].Status, second.PendingParticipantId));

            // A turn hosted with its third argument true on third raises start then finish, with
            // no turn events.
            Assert.True(tb.HostTurn(third, null, true, true));
            Expect("OnMatchStart OnMatchFinish");
        }

        /// <summary>
        /// The object stays inactive while its fields are wired, so the UI only reads its seat once
        /// activated with everything set.
        /// </summary>
        OnlineProfileUI ProfileUI(int index)
        {
            var go = new GameObject("Profile");
            go.SetActive(false);
            var ui = go.AddComponent<OnlineProfileUI>();
            ui.index = index;
            ui.nick = go.AddComponent<Text>(); ui.image = go.AddComponent<Image>(); ui.score = go.AddComponent<Text>();
            go.SetActive(true);
            return ui;
        }

        [Fact]
        public void ProfilesShowSeats()
        {
            // With two opponents there are seats 0 (Me), 1 (Bob) and 2 (open); seat 3 does not
            // exist.
            MnTurnMatch.ins.maxOpponent = 2;
            MnTurnMatch.CreateNewMatch();
            MnTurnMatch.TakeTurn();
            tb.HostTurn(MnTurnMatch.match, null, false, true);

            var me = ProfileUI(0);
            Assert.Equal("Me", me.nick.text);
            Assert.Equal(4, me.image.sprite.texture.width);
            var other = ProfileUI(1);
            Assert.Equal("Bob", other.nick.text);
            Assert.Equal(6, other.image.sprite.texture.height);
            MnTurnMatch.infoMatch.onlineProfile[1].score = 12;
            MnTurnMatch.infoMatch.onlineProfile[1].Refresh();
            Assert.Equal("12", other.score.text);
            // Disabling, re-enabling and destroying the UI must leave exactly one handler on the
            // seat's onRefresh, so handlers are neither stacked nor left behind.
            other.gameObject.SetActive(false); other.gameObject.SetActive(true);
            Object.DestroyImmediate(other.gameObject);
            Assert.Single(MnTurnMatch.infoMatch.onlineProfile[1].onRefresh.GetInvocationList());

            var open = ProfileUI(2);
            // An open seat shows the waiting text and the atlas sprite named DefaultPhoto-1.
            Assert.Equal("Waiting...", open.nick.text);
            Assert.Equal("DefaultPhoto-1", open.image.sprite.name);
            // A seat index past the last seat makes the UI switch its own object off.
            Assert.False(ProfileUI(3).gameObject.activeSelf);
        }

        [Fact]
        public void SocialLogsInAndOpensBoards()
        {
            // The login copied the account's name and 4 by 4 photo into MnSocial's profile.
            Assert.Equal("Me", MnSocial.ins.profile.Name);
            Assert.Equal(4, MnSocial.ins.profile.Texture.width);

            var board = Helper.Add<ButtonLeaderboard>();
            board.key = "top";
            var achievement = Helper.Add<ButtonAchievement>();
            board.OnClick();
            // shownUI records which native screen was requested; on Android the leaderboard uses
            // the idAndroid value LB.
            Assert.Equal("leaderboard LB", pg.shownUI);
            achievement.OnClick();
            Assert.Equal("achievements", pg.shownUI);

            // On iPhone with a Local platform active, the leaderboard goes through
            // GameCenterPlatform with id GC, while achievements go through the active platform.
            Application.platform = RuntimePlatform.IPhonePlayer;
            var local = new Local();
            Social.Active = local;
            board.OnClick();
            Assert.Equal("leaderboard GC", GameCenterPlatform.shownUI);
            achievement.OnClick();
            Assert.Equal("achievements", local.shownUI);
        }
    }
}
