/*
 * SQLite row types for per-level results and classic-mode game records. Each Id is an
 * auto-incremented primary key that the database assigns on insert.
 */
using SQLite4Unity3d;

public class PlayerLevelData
{
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public int LevelId { get; set; }
    public int CategoryId { get; set; }
    public int GroupId { get; set; }
    public int nStar { get; set; }
    public int nMoves { get; set; }
}
public class PlayerFreeCellClassicData
{
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public int nMoves { get; set; }
    public int Time { get; set; }
    public int Scores { get; set; }
}
