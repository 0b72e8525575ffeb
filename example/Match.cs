// The example's Play Games part: the managers of social sign-in and turn-based matches in the scene, and a short
// match played against another player of the stand-in service (the host plays the opponent's turn).
using GooglePlayGames;
using UnityEngine;
using xLib;
using xLib.Serialization.Generic;
using xLib.xSocial;

static class Match
{
    /// <summary>Adds MnPlayService, MnTurnMatch and MnSocial to the scene being built.</summary>
    public static void Build()
    {
        var playGames = new GameObject("PlayGames");
        playGames.AddComponent<MnPlayService>().isDebug = true;
        playGames.AddComponent<MnTurnMatch>();
        playGames.AddComponent<MnSocial>();
    }

    /// <summary>Signs in, creates a match, takes a turn, lets the opponent take theirs, and finishes it.</summary>
    public static void Play()
    {
        EngineHost.Step();
        var service = PlayGamesPlatform.Instance;
        service.HostAccount("Player", new Texture2D(64, 64).EncodeToPNG());
        service.HostPlayer("Opponent", new Texture2D(32, 32).EncodeToPNG());

        MnSocial.ins.Login();
        var profile = MnSocial.ins.profile;
        Debug.Log("Signed in: " + profile.Name + ", photo " + profile.Texture.width + "x" + profile.Texture.height);

        MnTurnMatch.onMatchStart  += () => Debug.Log("Match started: " + MnTurnMatch.match.MatchId);
        MnTurnMatch.onTurnYour    += () => Debug.Log("Your turn; players: " + MnTurnMatch.match.Participants.Count);
        MnTurnMatch.onTurnEnd     += () => Debug.Log("Turn taken");
        MnTurnMatch.onMatchFinish += () => Debug.Log("Match finished: " + MnTurnMatch.infoMatch.onlineProfile[0].score
                                                     + " to " + MnTurnMatch.infoMatch.onlineProfile[1].score);

        MnTurnMatch.CreateNewMatch();
        MnTurnMatch.infoMatch.onlineProfile[0].score = 10;
        MnTurnMatch.TakeTurn();

        // The opponent's device reads the match info, scores and passes the turn back.
        var info = (InfoMatch)StSerializer.Deserialize(MnTurnMatch.match.Data);
        info.onlineProfile[1].score = 8;
        service.TurnBased.HostTurn(MnTurnMatch.match, StSerializer.Serialize(info), false, true);
        Debug.Log("Opponent " + MnTurnMatch.match.Participants[1].DisplayName + " scored " + MnTurnMatch.infoMatch.onlineProfile[1].score);

        MnTurnMatch.infoMatch.onlineProfile[0].score = 15;
        MnTurnMatch.Finish();
    }
}
