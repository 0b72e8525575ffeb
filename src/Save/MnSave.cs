using UnityEngine;
using xLib.Serialization.Generic;

namespace xLib.Save
{
    /// <summary>
    /// Loads the saved data on Awake and saves it on pause and quit. A reset asked for by
    /// ButtonReset (PlayerPrefs "xResetAll" = 1) deletes all saved data before the load.
    /// </summary>
    public class MnSave : Singleton<MnSave>
    {
        public SvPlayer player;
        public SvProfile profile;

        protected override void Awake()
        {
            base.Awake();
            if (ins != this)
                return;

            if (PlayerPrefs.GetInt("xResetAll") == 1)
            {
                StPlayerPrefs.DeleteAll();
                PlayerPrefs.DeleteAll();
                PlayerPrefs.Save();
            }

            Load();
        }

        private void OnApplicationPause(bool value)
        {
            if (value)
                Save();
        }

        private void OnApplicationQuit()
        {
            Save();
        }

        #region Save
        private void Load()
        {
            player = Load<SvPlayer>("player") ?? new SvPlayer();
            profile = Load<SvProfile>("profile") ?? new SvProfile();
        }

        private static T Load< T >(string key) where T : class
        {
            byte[] data = StPlayerPrefs.Get(key);
            if (data == null)
                return null;

            return StSerializer.Deserialize(data) as T;
        }

        private void Save()
        {
            StPlayerPrefs.Set("player", StSerializer.Serialize(player));
            StPlayerPrefs.Set("profile", StSerializer.Serialize(profile));
        }
        #endregion
    }
}
