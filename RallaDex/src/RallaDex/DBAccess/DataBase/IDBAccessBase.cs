/*
 * Declares a provider-neutral contract for a database helper built only on System.Data types:
 * opening and closing a connection, transactions, parameter creation, commands, data adapters, and
 * execution that returns tables, data sets, readers, scalars or affected-row counts. The
 * connection, the transaction and the connection string are settable properties, so callers can
 * read or replace the state an implementation works with. Nothing here names a concrete provider,
 * so callers depend only on ADO.NET interfaces and base classes.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.ComponentModel;

namespace RallaDex.DBAccess.DataBase
{
    public interface IDBAccessBase
    {
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        void Open();
        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        void Close();
        
        /// <summary>
        /// One overload leaves the isolation level to the implementation; the other takes an
        /// explicit System.Data IsolationLevel.
        /// </summary>
        void BeginTransaction();
        void BeginTransaction(IsolationLevel isoLationLevel);
        void RollBackTransaction();
        void CommitTransaction();

        bool IsAddWithKey { get; set; }
        IDbDataParameter CreateCmdParameter(IDbCommand cmd, string parameterName, ParameterDirection direction, DbType paraType, int size);
        IDbDataParameter CreateCmdParameter(IDbCommand cmd, string parameterName, ParameterDirection direction, DbType paraType, int size, object Value);
        void AddCmdParamWithValue(IDbCommand cmd, string paramName, object paramValue);
        ConnectionState State { get; }
        /// <summary>
        /// Transaction, DbConnection and ConnectionString are settable, so a caller can hand in an
        /// existing connection or transaction as well as read the current one.
        /// </summary>
        IDbTransaction Transaction { get; set; }
        IDbConnection DbConnection { get; set; }
        string ConnectionString { get; set; }
        /// <summary>
        /// Typed as Component, the base class of DbCommandBuilder, so the contract names no
        /// provider's own builder class.
        /// </summary>
        Component CreateCommandBuilder(DbDataAdapter da);
        DbDataAdapter CreateDbAdapter(IDbCommand selectCmd);
        DbDataAdapter CreateDbAdapter(string selectCmd);
        DataTable ExecuteDataTable(IDbCommand selectCommand);
        DataTable ExecuteDataTable(string commandText);
        DataTable ExecuteDataTable(IDbCommand selectCommand, string srcTable);
        DataTable ExecuteDataTable(string commandText, string srcTable);
        /// <summary>
        /// Paged reads take a start index and a maximum record count, with either raw SQL text or a
        /// prepared command.
        /// </summary>
        DataTable ExecuteDataTable(string commandText, int startIndex, int maxRecords);
        DataTable ExecuteDataTable(IDbCommand selectCmd, int startIndex, int maxRecords);
        DataTable ExecuteDataTable(CommandType cmdType, string cmdText, params IDbDataParameter[] commandParameters);
        DataSet ExecuteDataSet(IDbCommand selectCommand, string srcTable);
        int ExecuteNonQuery(string cmdText);
        int ExecuteNonQuery(IDbCommand cmd);
        int ExecuteNonQuery(CommandType cmdType, string cmdText, params  IDbDataParameter[] commandParameters);
        IDataReader ExecuteReader(string cmdText);
        IDataReader ExecuteReader(CommandType cmdType, string cmdText, params IDbDataParameter[] commandParameters);
        IDataReader ExecuteReader(CommandType cmdType, string cmdText, CommandBehavior cmdBehavior, params IDbDataParameter[] commandParameters);
        object ExecuteScalar(string cmdText);
        object ExecuteScalar(IDbCommand cmd);
        object ExecuteScalar(CommandType cmdType, string cmdText, params IDbDataParameter[] commandParameters);
        IDbCommand CreateCommand();
        IDbCommand CreateCommand(string commandText);
        int UpdateDataTable(DataTable dataTable);
        int UpdateDataTable(DataTable dataTable, string srcTable);
        int UpdateDataTable(DataTable dataTable, IDbCommand selectCommand, IDbCommand insertCommand, IDbCommand updateCommand, IDbCommand deleteCommand);

        /// <summary>
        /// Two primary-key lookups for one table that differ only in return type: an untyped
        /// ArrayList or a List of strings.
        /// </summary>
        ArrayList GetPKList(string tableName);
        List<string> GetPKFields(string tableName);

        IDbDataParameter[] GetParamsSetCache(string spName, bool includeReturnValueParameter, bool setCache);

    }
}
