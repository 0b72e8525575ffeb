/*
 * Routes sign-in, achievement and leaderboard requests to the platform's social service. Login
 * authenticates Social.localUser and, on success, copies its name and image into profile. The Show
 * methods map a key through MnIdPlatform.GetIdPlatform and send the id to MnGameCenter on iOS or
 * to MnPlayService on any other platform. The button classes only forward a click, with their
 * inspector key, to the MnSocial singleton.
 */
using UnityEngine;

namespace xLib.xSocial
{
    /// <summary>
    /// Sign-in, leaderboards and achievements of the platform's social service: Game Center on iOS, Play Games elsewhere.
    /// </summary>
    public class MnSocial : Singleton<MnSocial>
    {
        #region VAR
        public ProfileSocial profile = new ProfileSocial();
        #endregion

        #region METHOD
        public void Login()
        {
            Social.localUser.Authenticate( OnLogin );
        }

        public void ShowAchievement(string key)
        {
            string id = MnIdPlatform.GetIdPlatform( key );

            // Only RuntimePlatform.IPhonePlayer selects Game Center; Android, desktop and the
            // editor all go to MnPlayService.
            if (Application.platform == RuntimePlatform.IPhonePlayer) { MnGameCenter.ins.ShowAchievementsUI( id ); }
            else                                                      { MnPlayService.ins.ShowAchievementsUI( id ); }
        }

        public void ShowLeaderBoard(string key)
        {
            string id = MnIdPlatform.GetIdPlatform( key );

            if (Application.platform == RuntimePlatform.IPhonePlayer) { MnGameCenter.ins.ShowLeaderboardUI( id ); }
            else                                                      { MnPlayService.ins.ShowLeaderboardUI( id ); }
        }
        #endregion

        #region CALLBACK
        private void OnLogin(bool success)
        {
            Debug.Log( "OnLogin: " + success );

            // A failed login leaves profile with its previous values.
            if (!success) {
                return;
            }

            profile.Name    = Social.localUser.userName;
            profile.Texture = Social.localUser.image;
        }
        #endregion
    }

    public class ButtonAchievement : MonoBehaviour
    {
        public string key;

        public void OnClick()
        {
            MnSocial.ins.ShowAchievement( key );
        }
    }

    public class ButtonLeaderboard : MonoBehaviour
    {
        public string key;

        public void OnClick()
        {
            MnSocial.ins.ShowLeaderBoard( key );
        }
    }

    public class ButtonLogin : MonoBehaviour
    {
        public void OnClick()
        {
            MnSocial.ins.Login();
        }
    }
}
