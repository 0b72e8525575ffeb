/*
 * Shows one match seat, chosen by index, when the component is enabled. It hides itself if the
 * match info has no profile for that seat, shows a waiting placeholder if no participant occupies
 * it yet, and otherwise fills in the participant's name, photo and score. It subscribes to that
 * profile's onRefresh on enable and unsubscribes on disable, so score updates reach the text only
 * while the seat is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi.Multiplayer;
using System;

namespace xLib.Multi
{
    public class OnlineProfileUI : MonoBehaviour
    {
        public int index;
        public UnityEngine.UI.Text nick;
        public UnityEngine.UI.Image image;
        public UnityEngine.UI.Text score;

        private Participant participant;
        private OnlineProfile onlineProfile;

        void OnEnable()
        {
            if (MnTurnMatch.match == null) {
                return;
            }

            // Deactivating here triggers OnDisable immediately, and the activeSelf check below
            // then stops further setup.
            gameObject.SetActive( index < MnTurnMatch.infoMatch.onlineProfile.Length );
            
            if (!gameObject.activeSelf) {
                return;
            }

            // Seat index i needs at least i + 1 participants: with index 2 and two participants, 3
            // > 2 selects Waiting.
            if (index + 1 > MnTurnMatch.match.Participants.Count) {
                Waiting();
                return;
            }

            Fill();
            OnRefresh();
        }

        void OnDisable()
        {
            if (onlineProfile != null) {
                onlineProfile.onRefresh -= OnRefresh;
            }
        }

        void OnRefresh()
        {
            score.text = onlineProfile.score.ToString("F0");
        }

        void Waiting()
        {
            nick.text = MnLocalize.Get( "Waiting" );
            image.sprite = MnAtlas.GetSprite( "DefaultPhoto-1" );
            score.text = 0.ToString( );
        }

        void Fill()
        {
            participant = MnTurnMatch.match.Participants[index];
            onlineProfile = MnTurnMatch.infoMatch.onlineProfile[index];
            onlineProfile.onRefresh += OnRefresh;

            nick.text = participant.DisplayName;

            if (participant.Player == null) {
                image.sprite = MnAtlas.GetSprite( "DefaultPhoto-1" );
                return;
            }

            participant.Player.LoadImage( OnImageLoaded );
        }

        void OnImageLoaded( bool success )
        {
            if (!success) {
                return;
            }

            Texture2D source = participant.Player.image;
            image.sprite = Sprite.Create( source, new Rect( 0, 0, source.width, source.height  ), new Vector2( 0.5f, 0.5f ) );
        }
    }
}
