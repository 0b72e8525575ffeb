/*
 * Opens the Game Center leaderboard UI for one board over all-time scores, or the general
 * achievements UI, through a singleton.
 */
namespace xLib
{
    public class MnGameCenter : Singleton<MnGameCenter>
    {
        #region METHOD

        public void ShowLeaderboardUI(string id)
        {
            UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowLeaderboardUI(id, UnityEngine.SocialPlatforms.TimeScope.AllTime);
        }

        public void ShowAchievementsUI(string id)
        {
            UnityEngine.Social.ShowAchievementsUI();
        }
        #endregion
    }
}
