using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace xLib
{
    /// <summary>
    /// Loads scenes and raises events around the load. For an async load it must live on an object
    /// kept across loads (Tool/DontDestroyOnLoad), or its coroutine ends with the old scene.
    /// </summary>
    public class MnLoader : Singleton<MnLoader>
    {
        public static Action onLevelLoadStartEarly = () => { };
        public static Action onLevelLoadFinishLate = () => { };

        #region Load
        public void LoadLevel(int level, bool async)
        {
            onLevelLoadStartEarly();
            if (async)
            {
                StartCoroutine(LoadAsync(SceneManager.LoadSceneAsync(level)));
            }
            else
            {
                SceneManager.LoadScene(level);
                onLevelLoadFinishLate();
            }
        }

        public void LoadLevel(string level, bool async)
        {
            onLevelLoadStartEarly();
            if (async)
            {
                StartCoroutine(LoadAsync(SceneManager.LoadSceneAsync(level)));
            }
            else
            {
                SceneManager.LoadScene(level);
                onLevelLoadFinishLate();
            }
        }

        private IEnumerator LoadAsync(AsyncOperation operation)
        {
            yield return operation;
            onLevelLoadFinishLate();
        }
        #endregion
    }
}
