/*
 * Keeps every per-level result in memory and syncs it with the PlayerLevelData table in the local
 * SQLite database. LoadData must run before AddData or GetLevelData, since both search LevelData.
 * AddData keeps the best result for each category and level and reports whether it set a new
 * record. SaveData rewrites the whole table from the list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchThree
{
    public class PlayerDataManager
    {
        public List<PlayerLevelData> LevelData;
        public bool IsChanged = false;

        public SaveLevelDataResult AddData(PlayerLevelData newData)
        {
            var result = new SaveLevelDataResult();
            // A record is matched by category and level together, and GroupId plays no part in the
            // match.
            var rec = LevelData.Find(x => x.CategoryId == newData.CategoryId && x.LevelId == newData.LevelId);
            if (rec != null)
            {
                // More stars always win, and with equal stars fewer moves win. A stored 2 stars
                // and 30 moves is replaced by 2 stars and 25 moves, but not by 1 star and 10
                // moves.
                if ((rec.nStar < newData.nStar) || ((rec.nStar == newData.nStar) && (rec.nMoves > newData.nMoves)))
                {
                    rec.nStar = newData.nStar;
                    rec.nMoves = newData.nMoves;
                    result.IsNewRecord = true;
                    result.Record = newData.nMoves;
                }
                else
                {
                    // When the new result is not better, Record reports the stored move count.
                    result.Record = rec.nMoves;
                }
            }
            else
            {
                // The caller's own object is stored, so later changes to it change the stored
                // record.
                LevelData.Add(newData);
                result.IsNewRecord = true;
                result.Record = newData.nMoves;
                result.FirstTimeSaved = true;
            }
            return result;
        }

        public PlayerLevelData GetLevelData(int categoryId, int levelId)
        {
            return LevelData.Find(x => x.CategoryId == categoryId && x.LevelId == levelId);
        }
        
        public void LoadData()
        {
            using (var conn = SQLiteManagerService.Instance.Connection("MyDB.db"))
            {
                LevelData = conn.Table<PlayerLevelData>().ToList();
                conn.Close();
            }
        }
        public void SaveData()
        {
            using (var conn = SQLiteManagerService.Instance.Connection("MyDB.db"))
            {
                // Every row is deleted, then the list is inserted, so rows missing from LevelData
                // are lost on save.
                conn.DeleteAll<PlayerLevelData>();
                conn.InsertAll(LevelData);
                conn.Close();
            }
        }
    }
}
