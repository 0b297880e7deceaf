/*
 * Runs a test screen that shows one child of a container at a time and cycles through them. It
 * prints debug-log events newest first, toggles the log panel with Escape, and switches back to
 * the intro scene on a button press. Start builds the child list, subscribes to log events and
 * picks the starting screen. NextSubScreen and ActiveScreen share the current index, and OnDestroy
 * ends the subscription.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using System.Linq;
using UniRx;
using UniRx.Diagnostics;

namespace MatchThree
{
    /// <summary>
    /// Scene (game-state) class: can be used for tracking object within a flow.
    /// </summary>
    public class ServiceTestScene : ServiceTestSceneBase
    {
        public Transform SubScreensContainer;

        private List<GameObject> SubScreens;
        public Text SystemName;

        private int _currentSubscreen;

        private System.IDisposable _debugLogSubscription;

        public Text ScreenDebugLog;

        public GameObject Log;

        public Button GoToMainScene;

		void Update ()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
				Log.SetActive(!Log.activeSelf);
			}
        }

        protected override IEnumerator Start()
        {
            GoToMainScene.onClick.AddListener(() => 
            {
                Publish(new LoadSceneCommand { SceneName = "IntroScene" });
                Publish(new UnloadSceneCommand { SceneName = "ServiceTestScene" });
            });

            ScreenDebugLog.text = string.Empty;

            SubScreens = new List<GameObject>();

            for (int i = 0; i < SubScreensContainer.childCount; i++)
            {
                SubScreens.Add(SubScreensContainer.GetChild(i).gameObject);
            }

            _debugLogSubscription = this.OnEvent<ScreenDebugLog>()
            .Subscribe(data =>
            {
                // Each message is put in front of the text, so the newest line sits on top.
                ScreenDebugLog.text = data.Message + " \n" + ScreenDebugLog.text;

                if (OnScreenDebugLog.Instance != null)
                    OnScreenDebugLog.AddLog(data.Message);
            });

            bool hasActives = false;

            // Activating a screen hides the others, so later children read inactive and the first
            // active one stays shown. For example, with children 1 and 3 active, child 1 remains.
            for (int i = 0; i < SubScreens.Count; i++)
            {
                if (SubScreens[i].activeSelf)
                {
                    hasActives = true;
                    ActiveScreen(i);
                    _currentSubscreen = i;
                }
            }

            // With no active child, screen 0 is shown and the index keeps its default of 0.
            if (!hasActives)
                ActiveScreen(0);

            return base.Start();
        }

        void ActiveScreen(int index)
        {
            for (int i = 0; i < SubScreens.Count; i++)
            {
                SubScreens[i].SetActive(i == index);

                if (i == index)
                    SystemName.text = SubScreens[i].name;
            }
        }

        void OnDestroy()
        {
            // The scene is unloaded: stop writing debug lines to its destroyed texts.
            if (_debugLogSubscription != null)
                _debugLogSubscription.Dispose();
        }

        public void NextSubScreen()
        {
            _currentSubscreen++;

            // Wraps past the last screen: with 3 screens, index 2 advances to 0.
            if (_currentSubscreen >= SubScreens.Count)
            {
                _currentSubscreen = 0;
            }

            ActiveScreen(_currentSubscreen);
        }
    }
}
