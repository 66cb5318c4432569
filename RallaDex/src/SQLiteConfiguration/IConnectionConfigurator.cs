/*
 * Declares an internal Configure hook that adjusts a Mono.Data.Sqlite connection, aliased here as
 * SQLiteConnection.
 */
using RallaDex.DBAccess.SQLiteDBAccess;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;

namespace SQLiteConfiguration
{
    interface IConnectionConfigurator
    {
        void Configure(SQLiteConnection connection);
    }
}
