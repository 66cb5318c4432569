/*
 * Supplies the Oracle pieces that DBAccessBase works with, using System.Data.OracleClient. It
 * builds an OracleConnection from a connection string or takes an existing one. It also has
 * factories that turn a select command into an OracleDataAdapter and that adapter into an
 * OracleCommandBuilder.
 */
using System;
using System.Data.OracleClient;
using RallaDex.DBAccess.DataBase;
using System.Data.Common;

/// <summary>
/// 类:OracleDbDirect
/// 类功能描述: 用OracleClient方式操作数据库
/// </summary>

namespace RallaDex.DBAccess.OracleDBAccess
{
    public class OracleDbDirect : DBAccessBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OracleDbDirect(String connectionString)
        {
            // The parameterless base constructor runs first; the inherited con field is then set
            // here.
            con = new OracleConnection(connectionString);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OracleDbDirect(OracleConnection oracleConn) : base(oracleConn)
        {        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.ComponentModel.Component CreateCommandBuilder(DbDataAdapter da)
        {
            return new OracleCommandBuilder((OracleDataAdapter)da);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DbDataAdapter CreateDbAdapter(System.Data.IDbCommand selectCmd)
        {
            // selectCmd must be an OracleCommand, or the cast throws InvalidCastException.
            return new OracleDataAdapter((OracleCommand)selectCmd);
        }
    }
}
