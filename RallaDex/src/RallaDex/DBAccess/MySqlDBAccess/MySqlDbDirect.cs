/*
 * Supplies the MySQL pieces that DBAccessBase works with. It builds a MySqlConnection from a
 * connection string or takes an existing one. It also has factories that wrap a select command in
 * a MySqlDataAdapter and wrap that adapter in a MySqlCommandBuilder.
 */
using System;
using MySql.Data.MySqlClient;
using RallaDex.DBAccess.DataBase;
using System.Data.Common;

/// <summary>
/// 类:MySqlDbDirect
/// 类功能描述: 用MySql.Data操作MySQL/MariaDB数据库
/// </summary>

namespace RallaDex.DBAccess.MySqlDBAccess
{
    public class MySqlDbDirect : DBAccessBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MySqlDbDirect(String connectionString)
        {
            // The string constructor runs the parameterless base constructor and then sets the
            // inherited con field itself.
            con = new MySqlConnection(connectionString);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MySqlDbDirect(MySqlConnection mySqlConn) : base(mySqlConn)
        {        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.ComponentModel.Component CreateCommandBuilder(DbDataAdapter da)
        {
            // The cast throws InvalidCastException unless da is a MySqlDataAdapter, such as one
            // returned by CreateDbAdapter.
            return new MySqlCommandBuilder((MySqlDataAdapter)da);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DbDataAdapter CreateDbAdapter(System.Data.IDbCommand selectCmd)
        {
            return new MySqlDataAdapter((MySqlCommand)selectCmd);
        }
    }
}
