/*
 * Implements database access over the ADO.NET interfaces and leaves the DataAdapter and
 * CommandBuilder to each provider's subclass. All methods share one connection and at most one
 * current transaction. Commands created here go through CreateCommand, which attaches trans, so
 * they run inside a transaction from BeginTransaction until Commit or RollBack clears it. The
 * Execute methods run single statements, ExecuteDataTable and ExecuteDataSet fill through an
 * adapter from CreateDbAdapter, and UpdateDataTable writes changed rows back with commands from
 * the CommandBuilder. Primary keys are read from the schema of a query that returns no rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;

namespace RallaDex.DBAccess.DataBase
{
    /// <summary>
    /// 数据库访问基类：用ADO.NET的通用接口实现IDBAccessBase，
    /// 各数据库的子类给出自己的连接、DataAdapter和CommandBuilder
    /// </summary>
    public abstract class DBAccessBase : IDBAccessBase
    {
        /// <summary>
        /// 数据库连接
        /// </summary>
        protected IDbConnection con;

        /// <summary>
        /// 当前事务，没有时为null
        /// </summary>
        protected IDbTransaction trans;

        /// <summary>
        /// Leaves con null, so DbConnection must be set before Open, CreateCommand or
        /// ConnectionString are used.
        /// </summary>
        protected DBAccessBase()
        {
        }

        protected DBAccessBase(IDbConnection connection)
        {
            con = connection;
        }

        public abstract Component CreateCommandBuilder(DbDataAdapter da);

        public abstract DbDataAdapter CreateDbAdapter(IDbCommand selectCmd);

        #region 连接与事务

        public virtual void Open()
        {
            // A Broken connection has to be closed before it can be opened again. The Closed check
            // leaves an already open connection alone instead of opening it twice.
            if (con.State == ConnectionState.Broken)
                con.Close();
            if (con.State == ConnectionState.Closed)
                con.Open();
        }

        public virtual void Close()
        {
            // Does nothing when no connection is set or it is already closed.
            if (con != null && con.State != ConnectionState.Closed)
                con.Close();
        }

        public virtual void BeginTransaction()
        {
            // Commands created afterwards by CreateCommand join this transaction.
            trans = con.BeginTransaction();
        }

        public virtual void BeginTransaction(IsolationLevel isoLationLevel)
        {
            trans = con.BeginTransaction(isoLationLevel);
        }

        /// <summary>
        /// 回滚后事务置为null
        /// </summary>
        public virtual void RollBackTransaction()
        {
            if (trans != null)
            {
                trans.Rollback();
                trans.Dispose();
                // Clearing trans makes later commands run without a transaction, and a second
                // RollBack or Commit then does nothing.
                trans = null;
            }
        }

        /// <summary>
        /// 提交后事务置为null
        /// </summary>
        public virtual void CommitTransaction()
        {
            if (trans != null)
            {
                trans.Commit();
                trans.Dispose();
                // As with rollback, clearing trans after the commit means commands created later
                // are no longer part of any transaction.
                trans = null;
            }
        }

        /// <summary>
        /// 开启IDENTITY_INSERT
        /// </summary>
        public virtual bool IsAddWithKey { get; set; }

        public virtual ConnectionState State
        {
            // Reports Closed when no connection is set instead of throwing.
            get { return con == null ? ConnectionState.Closed : con.State; }
        }

        public virtual IDbTransaction Transaction
        {
            get { return trans; }
            // Assigning a transaction here lets commands created later join a transaction begun
            // elsewhere on the same connection.
            set { trans = value; }
        }

        public virtual IDbConnection DbConnection
        {
            get { return con; }
            set { con = value; }
        }

        public virtual string ConnectionString
        {
            get { return con.ConnectionString; }
            set { con.ConnectionString = value; }
        }

        #endregion

        #region 命令与参数

        /// <summary>
        /// 创建命令，命令加入当前事务
        /// </summary>
        public virtual IDbCommand CreateCommand()
        {
            IDbCommand cmd = con.CreateCommand();
            // This assignment places every command and adapter command created by this class in
            // the current transaction. A null trans means none.
            cmd.Transaction = trans;
            return cmd;
        }

        public virtual IDbCommand CreateCommand(string commandText)
        {
            IDbCommand cmd = CreateCommand();
            cmd.CommandText = commandText;
            return cmd;
        }

        IDbCommand CreateCommand(CommandType cmdType, string cmdText, IDbDataParameter[] commandParameters)
        {
            // Parameters are added in array order, and a null array adds none.
            IDbCommand cmd = CreateCommand(cmdText);
            cmd.CommandType = cmdType;
            if (commandParameters != null)
            {
                foreach (IDbDataParameter param in commandParameters)
                    cmd.Parameters.Add(param);
            }
            return cmd;
        }

        public virtual IDbDataParameter CreateCmdParameter(IDbCommand cmd, string parameterName, ParameterDirection direction, DbType paraType, int size)
        {
            // Only creates the parameter from cmd. The caller still has to add it to
            // cmd.Parameters.
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = parameterName;
            param.Direction = direction;
            param.DbType = paraType;
            param.Size = size;
            return param;
        }

        public virtual IDbDataParameter CreateCmdParameter(IDbCommand cmd, string parameterName, ParameterDirection direction, DbType paraType, int size, object Value)
        {
            IDbDataParameter param = CreateCmdParameter(cmd, parameterName, direction, paraType, size);
            param.Value = Value;
            return param;
        }

        /// <summary>
        /// 添加参数，null值作为DBNull
        /// </summary>
        public virtual void AddCmdParamWithValue(IDbCommand cmd, string paramName, object paramValue)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = paramName;
            // DBNull.Value is the value ADO.NET uses for SQL NULL, so a plain null is converted
            // and the parameter still carries NULL.
            param.Value = paramValue ?? DBNull.Value;
            cmd.Parameters.Add(param);
        }

        public virtual DbDataAdapter CreateDbAdapter(string selectCmd)
        {
            return CreateDbAdapter(CreateCommand(selectCmd));
        }

        #endregion

        #region 执行

        public virtual int ExecuteNonQuery(string cmdText)
        {
            // The command is disposed after it runs. Nothing here opens the connection, so it must
            // already be open.
            using (IDbCommand cmd = CreateCommand(cmdText)) { return cmd.ExecuteNonQuery(); }
        }

        public virtual int ExecuteNonQuery(IDbCommand cmd)
        {
            return cmd.ExecuteNonQuery();
        }

        public virtual int ExecuteNonQuery(CommandType cmdType, string cmdText, params IDbDataParameter[] commandParameters)
        {
            using (IDbCommand cmd = CreateCommand(cmdType, cmdText, commandParameters))
            {
                int result = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's parameter objects, so the same array can be
                // passed to another command. A provider parameter can belong to only one
                // collection.
                cmd.Parameters.Clear();
                return result;
            }
        }

        public virtual IDataReader ExecuteReader(string cmdText)
        {
            // The reader is returned open, and the caller owns it and must close it.
            return CreateCommand(cmdText).ExecuteReader();
        }

        public virtual IDataReader ExecuteReader(CommandType cmdType, string cmdText, params IDbDataParameter[] commandParameters)
        {
            return CreateCommand(cmdType, cmdText, commandParameters).ExecuteReader();
        }

        public virtual IDataReader ExecuteReader(CommandType cmdType, string cmdText, CommandBehavior cmdBehavior, params IDbDataParameter[] commandParameters)
        {
            // cmdBehavior lets the caller ask, for example, for CloseConnection, so that closing
            // the reader also closes con.
            return CreateCommand(cmdType, cmdText, commandParameters).ExecuteReader(cmdBehavior);
        }

        public virtual object ExecuteScalar(string cmdText)
        {
            using (IDbCommand cmd = CreateCommand(cmdText)) { return cmd.ExecuteScalar(); }
        }

        public virtual object ExecuteScalar(IDbCommand cmd)
        {
            return cmd.ExecuteScalar();
        }

        public virtual object ExecuteScalar(CommandType cmdType, string cmdText, params IDbDataParameter[] commandParameters)
        {
            using (IDbCommand cmd = CreateCommand(cmdType, cmdText, commandParameters))
            {
                object result = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return result;
            }
        }

        #endregion

        #region 填充数据表

        public virtual DataTable ExecuteDataTable(IDbCommand selectCommand)
        {
            // A null table name gives a table with an empty TableName.
            return ExecuteDataTable(selectCommand, null);
        }

        public virtual DataTable ExecuteDataTable(string commandText)
        {
            return ExecuteDataTable(CreateCommand(commandText), null);
        }

        /// <summary>
        /// DataAdapter在连接关闭时自己打开并关闭连接；执行的语句记在表的扩展属性中
        /// </summary>
        public virtual DataTable ExecuteDataTable(IDbCommand selectCommand, string srcTable)
        {
            DataTable dt = string.IsNullOrEmpty(srcTable) ? new DataTable() : new DataTable(srcTable);
            using (DbDataAdapter da = CreateDbAdapter(selectCommand))
            {
                da.Fill(dt);
            }
            // The executed SQL is stored under CommandTextKey, so code that holds only the table
            // can see which query produced it.
            dt.ExtendedProperties[ExtPropKeys.Defaults.CommandTextKey] = selectCommand.CommandText;
            return dt;
        }

        public virtual DataTable ExecuteDataTable(string commandText, string srcTable)
        {
            return ExecuteDataTable(CreateCommand(commandText), srcTable);
        }

        public virtual DataTable ExecuteDataTable(string commandText, int startIndex, int maxRecords)
        {
            return ExecuteDataTable(CreateCommand(commandText), startIndex, maxRecords);
        }

        /// <summary>
        /// 从第startIndex条（从0起）开始取maxRecords条记录
        /// </summary>
        public virtual DataTable ExecuteDataTable(IDbCommand selectCmd, int startIndex, int maxRecords)
        {
            DataTable dt = new DataTable();
            using (DbDataAdapter da = CreateDbAdapter(selectCmd))
            {
                // Example: startIndex 20 and maxRecords 10 load result rows 20 to 29 counted from
                // 0. The adapter still reads and skips the earlier rows.
                da.Fill(startIndex, maxRecords, dt);
            }
            dt.ExtendedProperties[ExtPropKeys.Defaults.CommandTextKey] = selectCmd.CommandText;
            return dt;
        }

        public virtual DataTable ExecuteDataTable(CommandType cmdType, string cmdText, params IDbDataParameter[] commandParameters)
        {
            IDbCommand cmd = CreateCommand(cmdType, cmdText, commandParameters);
            DataTable dt = ExecuteDataTable(cmd, null);
            // As in the ExecuteNonQuery overload, the parameters are cleared after the fill so the
            // same objects can be used again.
            cmd.Parameters.Clear();
            return dt;
        }

        public virtual DataSet ExecuteDataSet(IDbCommand selectCommand, string srcTable)
        {
            DataSet ds = new DataSet();
            using (DbDataAdapter da = CreateDbAdapter(selectCommand))
            {
                // Without a name the adapter calls the added table Table.
                if (string.IsNullOrEmpty(srcTable))
                    da.Fill(ds);
                else
                    da.Fill(ds, srcTable);
            }
            return ds;
        }

        #endregion

        #region 更新数据表

        public virtual int UpdateDataTable(DataTable dataTable)
        {
            // The DataTable's own TableName is used as the database table name.
            return UpdateDataTable(dataTable, dataTable.TableName);
        }

        /// <summary>
        /// 按表的结构和行状态生成插入、更新、删除语句写回数据库（表须有主键）
        /// </summary>
        public virtual int UpdateDataTable(DataTable dataTable, string srcTable)
        {
            // An empty srcTable falls back to the DataTable's name, which goes straight into the
            // SELECT text: TableName Orders gives SELECT * FROM Orders.
            if (string.IsNullOrEmpty(srcTable))
                srcTable = dataTable.TableName;
            // The select command only tells the CommandBuilder which table and columns to use when
            // it derives the INSERT, UPDATE and DELETE statements.
            using (IDbCommand selectCommand = CreateCommand("SELECT * FROM " + srcTable))
            {
                return UpdateDataTable(dataTable, selectCommand, null, null, null);
            }
        }

        /// <summary>
        /// 用给定的命令写回，没有给出的命令由CommandBuilder生成
        /// </summary>
        public virtual int UpdateDataTable(DataTable dataTable, IDbCommand selectCommand, IDbCommand insertCommand, IDbCommand updateCommand, IDbCommand deleteCommand)
        {
            using (DbDataAdapter da = CreateDbAdapter(selectCommand))
            using (CreateCommandBuilder(da))
            {
                // The IDbDataAdapter view is used because its command properties accept
                // IDbCommand, while DbDataAdapter's require DbCommand.
                IDbDataAdapter ida = da;
                if (insertCommand != null) ida.InsertCommand = insertCommand;
                if (updateCommand != null) ida.UpdateCommand = updateCommand;
                if (deleteCommand != null) ida.DeleteCommand = deleteCommand;
                // Returns the number of rows written. With the adapter's defaults, each row that
                // is written also has its changes accepted.
                return da.Update(dataTable);
            }
        }

        #endregion

        #region 主键与存储过程参数

        /// <summary>
        /// 表的主键字段名，按表结构读取
        /// </summary>
        public virtual ArrayList GetPKList(string tableName)
        {
            // Copies the key names into an ArrayList for callers that use the non-generic list.
            return new ArrayList(GetPKFields(tableName));
        }

        public virtual List<string> GetPKFields(string tableName)
        {
            List<string> fields = new List<string>();
            DataTable dt = new DataTable();
            // WHERE 1=0 returns no rows, so FillSchema reads only the column and key metadata.
            using (DbDataAdapter da = CreateDbAdapter("SELECT * FROM " + tableName + " WHERE 1=0"))
            {
                // SchemaType.Source keeps the database column names, and the key columns end up in
                // dt.PrimaryKey in key order.
                da.FillSchema(dt, SchemaType.Source);
            }
            foreach (DataColumn column in dt.PrimaryKey)
                fields.Add(column.ColumnName);
            return fields;
        }

        public virtual IDbDataParameter[] GetParamsSetCache(string spName, bool includeReturnValueParameter, bool setCache)
        {
            // Passes this instance's connection to DBProcedureParams along with the return-value
            // and cache flags.
            return DBProcedureParams.GetSpParameter(con, spName, includeReturnValueParameter, setCache);
        }

        #endregion
    }
}
