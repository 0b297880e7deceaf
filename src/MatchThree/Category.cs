/*
 * Serialized Unity components that hold level-select data: a category keeps its name, description,
 * unlock conditions, levels and a star count, and a group keeps a list of categories plus an
 * endless flag and a name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MatchThree
{
    [Serializable]
    public abstract class CategoryBase : MonoBehaviour
    {
        public string CategoryName;
        public string CategoryDescription;

        public CategoryUnlockCondition UnlockCondition;
        public LevelInCategoryUnlockCondition LevelUnlockCondition;
        public virtual List<LevelBase> Levels { get; set; }

        public int nStarCondition;

        public abstract void AddLevel(LevelBase level);
    }

    public class CategoryGroup : MonoBehaviour
    {
        public List<CategoryBase> Categories = new List<CategoryBase>();
        public bool IsEndless;
        public string Name;
    }
}
