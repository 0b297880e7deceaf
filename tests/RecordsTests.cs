/*
 * Checks the per-level record store and the PlayerPrefs-backed classic statistics. The first test
 * feeds one level a series of results through AddData, whose return value says whether the entry
 * was the first or an improvement, then saves and reloads into a fresh manager. The second test
 * writes PlayerPrefs keys directly and reads them through ClassicStats.
 */
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;
using Xunit;

public class RecordsTests
{
    /// <summary>
    /// The category is always 1, so only the level, stars and moves vary.
    /// </summary>
    private static PlayerLevelData Result(int level, int stars, int moves)
    {
        return new PlayerLevelData { CategoryId = 1, LevelId = level, nStar = stars, nMoves = moves };
    }

    [Fact]
    public void AddDataKeepsTheBestResultAndItSurvivesSaveAndLoad()
    {
        Game.Boot();
        var records = new PlayerDataManager();
        records.LoadData();
        // Clearing after the load keeps records already on disk from affecting the first-time and
        // record flags.
        records.LevelData.Clear();

        var first = records.AddData(Result(1, 2, 20));
        Assert.True(first.FirstTimeSaved && first.IsNewRecord);
        Assert.Equal(20, first.Record);
        // More stars beat fewer moves (3 stars in 30 replaces 2 in 20); at equal stars fewer moves
        // win (25 beats 30), while 26 moves, or 2 stars in 10, leave the record at 25.
        var moreStars = records.AddData(Result(1, 3, 30));
        Assert.True(moreStars.IsNewRecord && !moreStars.FirstTimeSaved);
        var fewerMoves = records.AddData(Result(1, 3, 25));
        Assert.True(fewerMoves.IsNewRecord);
        Assert.Equal(25, fewerMoves.Record);
        foreach (var worse in new[] { Result(1, 3, 26), Result(1, 2, 10) })
        {
            var notBetter = records.AddData(worse);
            Assert.False(notBetter.IsNewRecord);
            Assert.Equal(25, notBetter.Record);
        }
        records.AddData(Result(2, 1, 40));
        records.SaveData();

        var loaded = new PlayerDataManager();
        loaded.LoadData();
        // One entry per level with distinct Ids; level 3 was never added, so it comes back null.
        Assert.Equal(2, loaded.LevelData.Count);
        Assert.Equal(2, loaded.LevelData.Select(r => r.Id).Distinct().Count());
        var best = loaded.GetLevelData(1, 1);
        Assert.Equal(new[] { 3, 25 }, new[] { best.nStar, best.nMoves });
        Assert.Null(loaded.GetLevelData(1, 3));
    }

    [Fact]
    public void ClassicStatsReadsPlayerPrefsAndSavesBack()
    {
        PlayerPrefs.DeleteAll();
        // With no games stored the rate is 0.
        Assert.Equal(0, new ClassicStats().WinRate);
        PlayerPrefs.SetInt("GameWin", 2);
        PlayerPrefs.SetInt("GameLose", 1);
        PlayerPrefs.SetInt("BestTime", 90);

        var stats = new ClassicStats();
        // Two wins out of three games give 2 * 100 / 3, truncated to 66; after saving 3 losses, 2
        // out of 5 gives 40.
        Assert.Equal(66, stats.WinRate);
        Assert.Equal(90, stats.BestTime);
        stats.BestScores = 500;
        stats.GameLose = 3;
        stats.Save();
        Assert.Equal(500, PlayerPrefs.GetInt("BestScores"));
        Assert.Equal(40, new ClassicStats().WinRate);
    }
}
