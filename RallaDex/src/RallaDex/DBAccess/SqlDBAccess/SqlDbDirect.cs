/*
 * Supplies the SQL Server pieces that DBAccessBase needs: it holds a SqlConnection and turns
 * generic adapters, commands and parameters into their SqlClient types. The overridden factory
 * methods cast their inputs, so any command or adapter handed in must already be a SqlClient
 * object.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using System.Data;
using RallaDex.DBAccess.DataBase;
using System.Data.Common;

/// <summary>
/// 类:SqlDBDirect
/// 类功能描述: 直接用Sql方式操作数据库
/// </summary>

namespace RallaDex.DBAccess.SqlDBAccess
{
    public class SqlDbDirect : DBAccessBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlDbDirect(String connectionString)
        {
            // Sets the inherited con field directly rather than going through a base constructor;
            // the new connection starts closed.
            con = new SqlConnection(connectionString);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlDbDirect(SqlConnection sqlConn):base(sqlConn)
        {        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.ComponentModel.Component CreateCommandBuilder(DbDataAdapter da)
        {
            // The cast throws InvalidCastException unless da is a SqlDataAdapter; the builder
            // derives insert, update and delete commands from that adapter's select command.
            return new SqlCommandBuilder((SqlDataAdapter)da);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DbDataAdapter CreateDbAdapter(System.Data.IDbCommand selectCmd)
        {
            return new SqlDataAdapter((SqlCommand)selectCmd);
        }

        /// <summary>
        /// AddWithValue infers the SQL type from the runtime type of paramValue, so an int value
        /// yields an Int parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void AddCmdParamWithValue(System.Data.IDbCommand cmd, string paramName, object paramValue)
        {
            ((SqlCommand)cmd).Parameters.AddWithValue(paramName, paramValue);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XmlReader GetXmlReader(SqlCommand cmd)
        {
            // Needs an open connection on cmd and a query that returns XML, such as SELECT ... FOR
            // XML.
            return cmd.ExecuteXmlReader();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int UpdateDataTable(DataTable dataTable, IDbCommand selectCommand, IDbCommand insertCommand, IDbCommand updateCommand, IDbCommand deleteCommand)
        {
            // Forwards unchanged to the base implementation.
            return base.UpdateDataTable(dataTable, selectCommand, insertCommand, updateCommand, deleteCommand);
        }
    }
}
