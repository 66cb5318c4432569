/*
 * Supplies the SQLite pieces that DBAccessBase works with, using Mono.Data.Sqlite. It builds a
 * SqliteConnection from a connection string or takes an existing connection. It also has factories
 * that turn a select command into a SqliteDataAdapter and that adapter into a
 * SqliteCommandBuilder.
 */
using System;
using Mono.Data.Sqlite;
using RallaDex.DBAccess.DataBase;
using System.Data.Common;

/// <summary>
/// 类:SQLiteDbDirect
/// 类功能描述: 用Mono.Data.Sqlite（系统的libsqlite3）操作SQLite数据库
/// </summary>

namespace RallaDex.DBAccess.SQLiteDBAccess
{
    public class SQLiteDbDirect : DBAccessBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SQLiteDbDirect(String connectionString)
        {
            con = new SqliteConnection(connectionString);
        }

        /// <summary>
        /// This constructor accepts any DbConnection, but CreateDbAdapter and CreateCommandBuilder
        /// still cast to the Sqlite types, so the commands they receive must be SqliteCommand
        /// objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SQLiteDbDirect(DbConnection sqliteConn) : base(sqliteConn)
        {        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.ComponentModel.Component CreateCommandBuilder(DbDataAdapter da)
        {
            return new SqliteCommandBuilder((SqliteDataAdapter)da);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DbDataAdapter CreateDbAdapter(System.Data.IDbCommand selectCmd)
        {
            // Throws InvalidCastException when selectCmd is not a SqliteCommand.
            return new SqliteDataAdapter((SqliteCommand)selectCmd);
        }
    }
}
