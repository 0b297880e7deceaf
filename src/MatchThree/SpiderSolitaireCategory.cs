/*
 * Keeps spider solitaire levels in a typed list and exposes them through the base category's
 * general level interface.
 */
using System.Collections.Generic;

namespace MatchThree
{
    public class SpiderSolitaireCategory : CategoryBase
    {
        public List<SpiderSolitaireLevel> GameLevels = new List<SpiderSolitaireLevel>();
        public override List<LevelBase> Levels
        {
            get
            {
                // A new list is built on every read, so adding to it leaves GameLevels unchanged.
                var list = new List<LevelBase>();
                foreach (var item in GameLevels)
                {
                    list.Add(item);
                }
                return list;
            }
        }

        public override void AddLevel(LevelBase level)
        {
            // A level of another type casts to null, and that null is added.
            var newLevel = level as SpiderSolitaireLevel;
            GameLevels.Add(newLevel);
        }
    }
}
