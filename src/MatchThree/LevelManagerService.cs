using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Sent by EndlessPlayGroup to play a whole category group.
    /// </summary>
    public class PlayExternalCategoryCommnad
    {
        public CategoryGroup CategoryGroup;
    }

    /// <summary>
    /// Holds the category groups configured in the kernel scene and the level being played.
    /// </summary>
    public class LevelManagerService : LevelManagerServiceBase
    {
        public List<CategoryGroup> CategoryGroups = new List<CategoryGroup>();

        private int categoryIndex;
        private int levelIndex;

        public CategoryGroup CurrentGroup { get; private set; }

        public CategoryBase CurrentCategory
        {
            get { return CurrentGroup == null ? null : CurrentGroup.Categories[categoryIndex]; }
        }

        public LevelBase CurrentLevel
        {
            get { return CurrentGroup == null ? null : CurrentCategory.Levels[levelIndex]; }
        }

        public override void PlayExternalCategoryCommnadHandler(PlayExternalCategoryCommnad data)
        {
            base.PlayExternalCategoryCommnadHandler(data);
            Play(data.CategoryGroup, 0, 0);
        }

        /// <summary>
        /// The next level of the category; past its last level an endless group goes on into its
        /// next category (after the last, the first again), any other group stays. With no level
        /// played yet it starts at the first level of the first group.
        /// </summary>
        public void PlayNextLevel()
        {
            if (CurrentGroup == null)
            {
                Play(CategoryGroups[0], 0, 0);
            }
            else if (levelIndex + 1 < CurrentCategory.Levels.Count)
            {
                Play(CurrentGroup, categoryIndex, levelIndex + 1);
            }
            else if (CurrentGroup.IsEndless)
            {
                Play(CurrentGroup, (categoryIndex + 1) % CurrentGroup.Categories.Count, 0);
            }
        }

        private void Play(CategoryGroup group, int category, int level)
        {
            CurrentGroup = group;
            categoryIndex = category;
            levelIndex = level;
            Debug.Log("Play " + group.Name + " / " + CurrentCategory.CategoryName + " level " + (level + 1));
        }
    }
}
