using UnityEngine;

namespace xLib.xSocial
{
    public class ButtonAchievement : MonoBehaviour
    {
        public string key;

        public void OnClick()
        {
            Singleton<MnSocial>.ins.ShowAchievement( key );
        }
    }

    public class ButtonLeaderboard : MonoBehaviour
    {
        public string key;

        public void OnClick()
        {
            Singleton<MnSocial>.ins.ShowLeaderBoard( key );
        }
    }

    public class ButtonLogin : MonoBehaviour
    {
        public void OnClick()
        {
            Singleton<MnSocial>.ins.Login();
        }
    }
}
