using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;

namespace MatchThree
{
    /// <summary>
    /// Use this class to create extensions (code-generation which operates solely on this class.
    /// </summary>
    public class MainMenuSceneLoader : MainMenuSceneLoaderBase
    {
        /// <summary>
        /// Overrides keep load and unload immediate; neither yields a frame nor calls
        /// progressDelegate.
        /// </summary>
        protected override IEnumerator LoadScene(MainMenuScene scene, System.Action<float, string> progressDelegate)
        {
            yield break;
        }

        protected override IEnumerator UnloadScene(MainMenuScene scene, System.Action<float, string> progressDelegate)
        {
            yield break;
        }
    }
}
