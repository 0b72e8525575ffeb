namespace xLib
{
    /// <summary>
    /// Has the same ShowLeaderboardUI and ShowAchievementsUI signatures as MnPlayService.
    /// </summary>
    public class MnGameCenter : Singleton<MnGameCenter>
    {
        #region METHOD

        public void ShowLeaderboardUI(string id)
        {
            UnityEngine.Social.ShowLeaderboardUI();
        }

        public void ShowAchievementsUI(string id)
        {
            UnityEngine.Social.ShowAchievementsUI();
        }
        #endregion
    }
}
