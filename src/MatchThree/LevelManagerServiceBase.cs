/*
 * During Setup, the service subscribes to PlayExternalCategoryCommnad events and routes each one
 * to a virtual handler. That handler does nothing unless a subclass overrides it.
 */
using UnityEngine;
using UniRx;
using System;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.Serialization;
using UnityEngine.SceneManagement;

namespace MatchThree
{
	public class LevelManagerServiceBase : SystemServiceMonoBehavior 
	{
		public override void Setup()
		{
			base.Setup();

                this.OnEvent<PlayExternalCategoryCommnad>()
                .Subscribe(PlayExternalCategoryCommnadHandler);
		}
		public virtual void PlayExternalCategoryCommnadHandler(PlayExternalCategoryCommnad data)
		{
		}
	}
}
