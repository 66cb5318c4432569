/*
 * Supplies the OleDb pieces that DBAccessBase works with. It builds an OleDbConnection from a
 * connection string or takes an existing one. It also has factories that turn a select command
 * into an OleDbDataAdapter and that adapter into an OleDbCommandBuilder.
 */
using System;
using System.Data.OleDb;
using RallaDex.DBAccess.DataBase;
using System.Data.Common;

/// <summary>
/// 类:OleDbDirect
/// 类功能描述: 用OleDb方式操作数据库
/// </summary>

namespace RallaDex.DBAccess.OleDBAccess
{
    public class OleDbDirect : DBAccessBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OleDbDirect(String connectionString)
        {
            // The base class gets no connection through its constructor here; the inherited con
            // field is set directly.
            con = new OleDbConnection(connectionString);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OleDbDirect(OleDbConnection oleDbConn) : base(oleDbConn)
        {        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.ComponentModel.Component CreateCommandBuilder(DbDataAdapter da)
        {
            // da must be an OleDbDataAdapter, or the cast throws InvalidCastException.
            return new OleDbCommandBuilder((OleDbDataAdapter)da);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DbDataAdapter CreateDbAdapter(System.Data.IDbCommand selectCmd)
        {
            return new OleDbDataAdapter((OleDbCommand)selectCmd);
        }
    }
}
