/*
 * Two categories keep their levels in typed lists and expose them to the base class as LevelBase
 * lists. Each category adds only through AddLevel and reads through Levels.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class FreeCellSolitaireCategory : CategoryBase
    {
        public List<FreeCellSolitaireLevel> GameLevels = new List<FreeCellSolitaireLevel>();
 
        public override List<LevelBase> Levels
        {
            get
            {
                // Each read builds a new list, so adding to or removing from the returned list
                // leaves GameLevels unchanged.
                List<LevelBase> levelBases = new List<LevelBase>();
                foreach (FreeCellSolitaireLevel aLevel in GameLevels)
                {
                    levelBases.Add(aLevel);
                }
                return levelBases;
            }   
        }

        public override void AddLevel(LevelBase level)
        {
            // "as" yields null when level is not a FreeCellSolitaireLevel, and that null still
            // goes into GameLevels.
            var aLevel = level as FreeCellSolitaireLevel;
            GameLevels.Add(aLevel);
        }
    }

    public class KlondikeSolitaireCategory : CategoryBase
    {
        public List<KlondikeSolitaireLevel> GameLevels = new List<KlondikeSolitaireLevel>();

        public override List<LevelBase> Levels
        {
            get
            {
                List<LevelBase> levelBases = new List<LevelBase>();
                foreach (KlondikeSolitaireLevel aLevel in GameLevels)
                {
                    levelBases.Add(aLevel);
                }
                return levelBases;
            }
        }

        public override void AddLevel(LevelBase level)
        {
            // As in the FreeCell category, a level of another type is stored as null.
            var aLevel = level as KlondikeSolitaireLevel;


            GameLevels.Add(aLevel);
        }
    }
}
