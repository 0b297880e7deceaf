/*
 * Defines the service test scene, which names its kernel scene and exposes its stored settings
 * object as ServiceTestSceneSettings. Also defines a loader for that scene whose load and unload
 * coroutines finish at once without reporting any progress.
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
    public class ServiceTestSceneBase : Scene
    {
		
		public override string DefaultKernelScene
		{
			get
			{
				return "DefaultProjectKernelScene";
			}
		}
        public virtual ServiceTestSceneSettings Settings
        {
            // The as cast yields null when the stored object is not a ServiceTestSceneSettings.
            get { return _SettingsObject as ServiceTestSceneSettings; }
            set { _SettingsObject = value; }
        }
	}
    /// <summary>
	/// A default implementation for loading a start menu scene
	/// </summary>
	public class ServiceTestSceneLoaderBase : SceneLoader<ServiceTestScene>
    {
		protected override IEnumerator LoadScene(ServiceTestScene scene, System.Action<float, string> progressDelegate)
		{
            yield break;
		}

		protected override IEnumerator UnloadScene(ServiceTestScene scene, System.Action<float, string> progressDelegate)
		{
            yield break;
		}
	}
}
