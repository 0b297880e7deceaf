/*
 * Defines the intro scene, which names its kernel scene and exposes its stored settings object as
 * IntroSceneSettings. Also defines a loader for that scene whose load and unload coroutines end at
 * once and report no progress.
 */
using System.Collections;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using UnityEngine.SceneManagement;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using System;
namespace MatchThree
{
    public class IntroSceneBase : Scene
    {
		
		public override string DefaultKernelScene
		{
			get
			{
				return "DefaultProjectKernelScene";
			}
		}
        public virtual IntroSceneSettings Settings
        {
            // The as cast yields null when the stored object is not an IntroSceneSettings.
            get { return _SettingsObject as IntroSceneSettings; }
            set { _SettingsObject = value; }
        }
	}
    /// <summary>
	/// A default implementation for loading a start menu scene
	/// </summary>
	public class IntroSceneLoaderBase : SceneLoader<IntroScene>
    {
		protected override IEnumerator LoadScene(IntroScene scene, System.Action<float, string> progressDelegate)
		{
            yield break;
		}

		protected override IEnumerator UnloadScene(IntroScene scene, System.Action<float, string> progressDelegate)
		{
            yield break;
		}
	}
}
