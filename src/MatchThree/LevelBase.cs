using System;

namespace MatchThree
{
    /// <summary>
    /// One playable level; levels are configured in the categories of the kernel scene.
    /// </summary>
    [Serializable]
    public class LevelBase
    {
    }

    public enum CategoryUnlockCondition
    {
        Previous,
        Stars,
    }

    public enum LevelInCategoryUnlockCondition
    {
        Previous,
        All,
    }

    public enum CategoryPlayMode
    {
        Levels,
        Endless,
    }
}
