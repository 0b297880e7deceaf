/*
 * Classic-mode wins, losses, best time and best score. They are read from PlayerPrefs when
 * constructed and written back only when Save is called.
 */
using UnityEngine;
using System;

namespace MatchThree
{
    [Serializable]
    public class ClassicStats
    {
        public int GameWin;
        public int GameLose;
        public int BestTime;
        public int BestScores;
        //-------------------
        public int TotalGame { get { return GameWin + GameLose; } }
        public int WinRate
        {
            get
            {
                // The percentage is floored, so 2 wins out of 3 games gives 66. With no games
                // played it returns 0 instead of dividing by zero.
                return TotalGame != 0 ? Mathf.FloorToInt(GameWin * 100f / TotalGame) : 0;
            }
        }
        public ClassicStats()
        {
            // A missing key reads as 0, so the first run starts with empty stats.
            GameWin = PlayerPrefs.GetInt("GameWin");
            GameLose = PlayerPrefs.GetInt("GameLose");
            BestTime = PlayerPrefs.GetInt("BestTime");
            BestScores = PlayerPrefs.GetInt("BestScores");
        }
        public void Save()
        {
            PlayerPrefs.SetInt("GameWin", GameWin);
            PlayerPrefs.SetInt("GameLose", GameLose);
            PlayerPrefs.SetInt("BestTime", BestTime);
            PlayerPrefs.SetInt("BestScores", BestScores);
        }
    }
}
