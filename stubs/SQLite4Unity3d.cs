// Replacement of SQLite4Unity3d: hands on to sqlite-net (package sqlite-net-pcl). sqlite-net honours
// only its own attribute types, so the names the project uses are aliases of sqlite-net's.
global using PrimaryKey = SQLite.PrimaryKeyAttribute;
global using AutoIncrement = SQLite.AutoIncrementAttribute;
global using SQLiteConnection = SQLite.SQLiteConnection;

namespace SQLite4Unity3d
{
}
