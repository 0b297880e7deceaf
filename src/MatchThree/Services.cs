using System.Collections.Generic;
using System.IO;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// Opens the game's SQLite databases under Application.persistentDataPath.
    /// </summary>
    public class SQLiteManagerService : SystemServiceMonoBehavior
    {
        public static SQLiteManagerService Instance;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Creates the file and the tables of PlayerData.cs when they are missing.
        /// </summary>
        public SQLiteConnection Connection(string name)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            var connection = new SQLiteConnection(Path.Combine(Application.persistentDataPath, name));
            connection.CreateTable<PlayerLevelData>();
            connection.CreateTable<PlayerFreeCellClassicData>();
            return connection;
        }
    }

    public class SaveLevelDataResult
    {
        public bool IsNewRecord;
        public int Record;
        public bool FirstTimeSaved;
    }

    public class SolitaireService : SystemServiceMonoBehavior
    {
    }

    public class GameEndEvent
    {
        public bool Win;
    }

    public class AssetLoadedEvent
    {
    }

    public class ScreenDebugLog
    {
        public string Message;
    }

    /// <summary>
    /// Keeps the debug lines shown on screen, oldest first.
    /// </summary>
    public class OnScreenDebugLog : MonoBehaviour
    {
        public static OnScreenDebugLog Instance;

        public Text LogText;

        public List<string> Lines = new List<string>();

        void Awake()
        {
            Instance = this;
        }

        public static void AddLog(string message)
        {
            Instance.Lines.Add(message);
            if (Instance.LogText != null)
                Instance.LogText.text = string.Join("\n", Instance.Lines);
        }
    }

    public class IntroSceneSettings
    {
    }

    public class MainMenuSceneSettings
    {
    }

    public class ServiceTestSceneSettings
    {
    }
}

namespace Assets.Scripts
{
    public enum SoundEnum
    {
        GameClear,
    }

    /// <summary>
    /// Plays the game's sounds through one audio source; Clips holds a clip per SoundEnum, in its
    /// order.
    /// </summary>
    public class MyAudioControllerService : SystemServiceMonoBehavior
    {
        public static MyAudioControllerService Instance;

        public AudioSource Source;

        public List<AudioClip> Clips = new List<AudioClip>();

        void Awake()
        {
            Instance = this;
        }

        public void Play(SoundEnum sound)
        {
            Source.clip = Clips[(int)sound];
            Source.Play();
        }
    }
}
