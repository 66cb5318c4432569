/*
 * Wraps a COM ADODB connection behind the DBAccessBase contract, so callers can run queries,
 * transactions and DataTable updates through ADO. The methods that read or update data follow one
 * pattern. They record the connection state in instance fields, open the connection on demand and
 * do their work, then in a finally block close it only if they opened it and reset those fields.
 * The transaction flag gates Open and Close, so neither touches the connection while a transaction
 * is active. Table-based updates find the key through the ADO primary-key schema, then seek and
 * edit rows in a table-direct recordset. Command-based updates bind parameters from each changed
 * row and require exactly one affected row per command.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Data.OracleClient;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using RallaDex.DBAccess.DataBase;

using ADODB;
using System.Runtime.CompilerServices;

namespace RallaDex.DBAccess.AdoAccess
{
    /// <summary>
    /// Holds one ADO connection plus a transaction flag. The fields fQueryConnState and fOpenedHere
    /// are shared by the data methods, so their values belong to whichever data method is running
    /// at the moment.
    /// </summary>
    public class AdoDbDirect : DBAccessBase
    {
        /// <summary>
        /// ADO连接
        /// </summary>
        Connection conn;
       
              
        /// <summary>
        /// 缺省参数
        /// </summary>
        object miss = Missing.Value;





        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="LocalConn"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AdoDbDirect(Connection LocalConn)
        {
            // The caller keeps ownership of the given connection, so the finalizer does not run
            // for this object and never releases it.
            conn = LocalConn;
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectString">数据库连接字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdoDbDirect(String connectString)
        {
            // The connection is created and owned here but not opened, so either Open is called
            // first or the data methods open it on demand.
            conn = new ConnectionClass();
            conn.ConnectionString = connectString;
        }


        /// <summary>
        /// Releases this object's reference to the COM connection. Any error during release is
        /// swallowed, because an exception escaping a finalizer would end the process.
        /// </summary>
        ~AdoDbDirect()
        {
            try
            {
                if (conn != null)
                {
                    Marshal.ReleaseComObject(conn);
                }
            }
            catch
            {
            }
            conn = null;
        }
        #endregion

        #region 事务

        /// <summary>
        /// 开始事务
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BeginTransaction()
        {
            // A transaction can start only on an open connection; a null connection is reported
            // with the same message.
            if (conn == null || conn.State == (int)ObjectStateEnum.adStateClosed)
            {
                throw new Exception("connection not open");
            }

            // Only one transaction at a time is tracked, so a second begin is refused here instead
            // of being passed to ADO.
            if (fTransaction == TRANSACTION_STATE.TRANSACTION_STATE_BEGIN)
            {
                throw new Exception("transaction already began");
            }

            conn.BeginTrans();
            // The flag is set only after BeginTrans returns, so a failed begin leaves the state at
            // NONE.
            fTransaction = TRANSACTION_STATE.TRANSACTION_STATE_BEGIN;
        }

        /// <summary>
        /// 使用指定的事务隔离级别启动事务处理。
        /// </summary>
        /// <param name="isoLationLevel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BeginTransaction(System.Data.IsolationLevel isoLationLevel)
        {
            // Delegates to the parameterless overload, so the same open-connection and
            // single-transaction checks apply.
            this.BeginTransaction();
        }

        /// <summary>
        /// 回滚
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RollBackTransaction()
        {
            // Rollback and commit both require a transaction begun through this object. Afterwards
            // the flag returns to NONE, so Close and Open act on the connection again.
            if (fTransaction != TRANSACTION_STATE.TRANSACTION_STATE_BEGIN)
            {
                throw new Exception("transaction not began");
            }

            conn.RollbackTrans();
            fTransaction = TRANSACTION_STATE.TRANSACTION_STATE_NONE;
        }

        /// <summary>
        /// 提交
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CommitTransaction()
        {
            if (fTransaction != TRANSACTION_STATE.TRANSACTION_STATE_BEGIN)
            {
                throw new Exception("transaction not began");
            }

            // The flag is reset only after CommitTrans returns; if ADO throws, this object still
            // reports an active transaction.
            conn.CommitTrans();
            fTransaction = TRANSACTION_STATE.TRANSACTION_STATE_NONE;
        }


        #endregion

        #region 打开与关闭

        /// <summary>
        /// 关闭连接
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Close()
        {
            // Closing is skipped while a transaction is active, so the transaction's connection
            // stays open. A null or already closed connection is also left alone.
            if (fTransaction == TRANSACTION_STATE.TRANSACTION_STATE_NONE
                && conn != null
                && conn.State != (int)ObjectStateEnum.adStateClosed)
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 打开连接
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open()
        {
            // Nothing happens during a transaction or when there is no connection.
            if (fTransaction == TRANSACTION_STATE.TRANSACTION_STATE_NONE && conn != null)
            {
                // A connection reporting state 16 is closed first, so the next check finds it
                // closed and reopens it.
                if (conn.State == 16)
                {
                    conn.Close();
                }

                if (conn.State == (int)ObjectStateEnum.adStateClosed)
                {
                    // Empty user and password with option 0 leave every connection detail to
                    // ConnectionString.
                    conn.Open("", "", "", 0);
                }
            }

        }

        #endregion

        #region 执行

        /// <summary>
        /// 创建命令
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IDbCommand CreateCommand()
        {
            return new AdoCommand(conn);
        }

        /// <summary>
        /// 创建命令
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IDbCommand CreateCommand(string commandText)
        {
            return new AdoCommand(commandText, conn);
        }

        /// <summary>
        /// 添加命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="paramName"></param>
        /// <param name="paramValue"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddCmdParamWithValue(IDbCommand cmd, string paramName, object paramValue)
        {
            ((AdoCommand)cmd).Parameters.AddWithValue(paramName, paramValue);
        }

        #endregion

        #region 填充数据表

        /// <summary>
        /// 新建一个Adapter
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Data.Common.DbDataAdapter CreateDbAdapter(System.Data.IDbCommand selectCommand)
        {
            return null;
        }

        /// <summary>
        /// 新建一个CommandBuilder
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.ComponentModel.Component CreateCommandBuilder(System.Data.Common.DbDataAdapter da)
        {
            return null;
        }


        /// <summary>
        /// 用Command取得DataTable,此方法不能用于分页，因为得到的是整个数据表
        /// </summary>
        /// <param name="selectCmd">查询语句</param>
        /// <param name="startIndex">开始记录索引</param>
        /// <param name="maxRecords">返回的记录条数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataTable ExecuteDataTable(System.Data.IDbCommand selectCmd, int startIndex, int maxRecords)
        {
            // Loads the full result, then trims it in memory to the requested window, so the query
            // still runs over and transfers every row.
            DataTable dt = ExecuteDataTable(selectCmd, null);

            int returnCount = 0;
            // A count of zero or less returns an empty table that keeps its columns.
            if (maxRecords <= 0)
            {
                dt.Rows.Clear();
            }
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Example: with 10 rows, startIndex 3 and maxRecords 4, rows 3 to 6 are kept
                    // and rows 0 to 2 and 7 to 9 are marked deleted.
                    if (i < startIndex || returnCount >= maxRecords)
                    {
                        dt.Rows[i].Delete();
                    }
                    else
                    {
                        returnCount++;
                    }
                }
            }
            // AcceptChanges drops the rows marked deleted and leaves the kept rows Unchanged.
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// Per-call state shared by the data methods: the connection state at entry and whether
        /// this call opened the connection. Each finally block resets them to -1 and false.
        /// </summary>
        int fQueryConnState;
        bool fOpenedHere;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataTable ExecuteDataTable(System.Data.IDbCommand selectCommand, string srcTable)
        {
            // Only an AdoCommand can be executed; any other command type is rejected before the
            // connection is touched.
            if (!(selectCommand is AdoCommand))
            {
                throw new Exception("Command not match(must 'SqlCommand')");
            }

            fQueryConnState = conn.State;
            try
            {
                // Opens on demand when the connection is closed or reports state 16. fOpenedHere
                // then tells the finally block to close it again.
                if (fQueryConnState == (int)ObjectStateEnum.adStateClosed || fQueryConnState == 16)
                {
                    Open();
                    fOpenedHere = true;
                }

                // The using block disposes the caller's command once the table is read, so that
                // command cannot be reused after this call.
                using (AdoCommand cmd = (AdoCommand)selectCommand)
                {
                    DataTable dTable = cmd.ExecuteDataTable();
                    // The command text is stored in the table's extended properties under a shared
                    // key, so later code can tell which query produced the table.
                    dTable.ExtendedProperties[ExtPropKeys.Defaults.CommandTextKey] = cmd.CommandText;
                    if (!string.IsNullOrEmpty(srcTable))
                    {
                        dTable.TableName = srcTable;
                    }
                    return dTable;
                }
            }
            finally
            {
                try
                {
                    // Only a connection opened by this call is closed; one the caller left open
                    // stays open.
                    if (fOpenedHere)
                    {
                        conn.Close();
                    }
                }
                finally
                {
                    // The inner finally resets the shared fields even when Close throws, so the
                    // next call starts from -1 and false.
                    fQueryConnState = -1;
                    fOpenedHere = false;
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataTable ExecuteDataTable(System.Data.CommandType cmdType, string cmdText, params IDbDataParameter[] commandParameters)
        {
            fQueryConnState = conn.State;
            try
            {
                if (fQueryConnState == (int)ObjectStateEnum.adStateClosed || fQueryConnState == 16)
                {
                    Open();
                    fOpenedHere = true;
                }

                using (AdoCommand cmd = (AdoCommand)this.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = cmdText;
                    // A null parameter array means no parameters.
                    if (commandParameters != null)
                    {
                        AdoDbParameter ardbParam;
                        foreach (IDbDataParameter param in commandParameters)
                        {
                            // Each element must be an AdoDbParameter, or this cast throws
                            // InvalidCastException.
                            ardbParam = (AdoDbParameter)param;
                            cmd.Parameters.Add(ardbParam);
                        }
                    }

                    DataTable dTable = cmd.ExecuteDataTable();
                    dTable.ExtendedProperties[ExtPropKeys.Defaults.CommandTextKey] = cmd.CommandText;
                    return dTable;
                }
            }
            finally
            {
                try
                {
                    if (fOpenedHere)
                    {
                        conn.Close();
                    }
                }
                finally
                {
                    fQueryConnState = -1;
                    fOpenedHere = false;
                }
            }
        }
        #endregion

     
        #region 更新主表
        /// <summary>
        /// 用可选的Command更新DataTable或DataSet，返回更新的条数
        /// </summary>
        /// <param name="dataTable">表</param>
        /// <param name="srcTable">DataTable中的数据源</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int UpdateDataTable(DataTable dataTable, string srcTable)
        {
            fQueryConnState =conn.State;
            try
            {
                if (fQueryConnState == (int)ObjectStateEnum.adStateClosed || fQueryConnState == 16)
                {
                    Open();
                    fOpenedHere = true;
                }

                // Only an empty string falls back to the DataTable's own name.
                if (srcTable == "")
                {
                    srcTable = dataTable.TableName;
                }

                string pkName = "";
                // pFindPK returns the key column names in ordinal order and writes the key's index
                // name into pkName. It throws if the table has no key, or if a key column is
                // missing from the DataTable.
                System.Collections.ArrayList PK = pFindPK(srcTable, dataTable.Columns, ref pkName);
                int pk_index = -1;
                object[] pk_vs = null;
                // A single key column is located by its ordinal and sought with a scalar value. A
                // composite key is sought with an array holding one value per key column.
                if (PK.Count > 1)
                {
                    pk_vs = new object[PK.Count];
                }
                else
                {
                    pk_index = dataTable.Columns[(string)PK[0]].Ordinal;
                }

                Recordset rs = new RecordsetClass();
                // A keyset cursor with optimistic locking, opened directly on the table, allows
                // Seek and in-place edits.
                rs.Open(srcTable, conn,
                                 CursorTypeEnum.adOpenKeyset,
                            LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdTableDirect);
                // Seek searches this index, so the key values must follow its column order, which
                // pFindPK's ordinal ordering provides.
                rs.Index = pkName;

                int updateCount = 0;

                System.Collections.Generic.List<System.Data.DataRow> deleteRow = new System.Collections.Generic.List<DataRow>();

                ArrayList colIndexs = new ArrayList(dataTable.Columns.Count);
                ArrayList colNames = new ArrayList(dataTable.Columns.Count);

                int AutoColIndex = -1;
                string AutoColName = "";

                // Auto-increment columns are left out of the copied columns, as the database
                // assigns them. If there are several, only the last one is remembered for reading
                // back.
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    if (!dataTable.Columns[i].AutoIncrement)
                    {
                        colNames.Add(dataTable.Columns[i].ColumnName);
                        colIndexs.Add(i);
                    }
                    else
                    {
                        AutoColIndex = i;
                        AutoColName = dataTable.Columns[i].ColumnName;
                    }
                }

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow dr = dataTable.Rows[i];

                    if (dr.RowState == DataRowState.Modified || dr.RowState == DataRowState.Deleted)
                    {
                        // Rows are found by their Original key values, so a row whose key was
                        // changed in memory still matches its stored record.
                        if (pk_index > -1)
                        {
                            rs.Seek(dr[pk_index, DataRowVersion.Original],
                                                     SeekEnum.adSeekFirstEQ);
                        }
                        else
                        {
                            for (int k = 0; k < pk_vs.Length; k++)
                            {
                                pk_vs[k] = dr[(string)PK[k], DataRowVersion.Original];
                            }
                            rs.Seek(pk_vs, SeekEnum.adSeekFirstEQ);
                        }
                        // No matching record means the row cannot be written. The whole call then
                        // fails, and rows handled before it have already been written.
                        if (rs.EOF)
                        {
                            throw new System.Exception("分段键不可更新 更新失败");
                        }

                        if (dr.RowState == DataRowState.Modified)
                        {
                            for (int j = 0; j < colNames.Count; j++)
                            {
                                rs.Fields[colNames[j]].Value = dr[(int)colIndexs[j]];
                            }
                            rs.Update(Type.Missing, Type.Missing);
                        }
                        else if (dr.RowState == DataRowState.Deleted)
                        {

                            rs.Delete(AffectEnum.adAffectCurrent);

                        }
                        updateCount++;
                        // Modified and deleted rows are accepted after the loop, because accepting
                        // a deleted row removes it from Rows and would shift the indices this loop
                        // walks.
                        deleteRow.Add(dr);
                    }
                    else if (dr.RowState == DataRowState.Added)
                    {
                        rs.AddNew(Type.Missing, Type.Missing);
                        for (int j = 0; j < colIndexs.Count; j++)
                        {
                            // DBNull values are not written, so those fields keep whatever the new
                            // record already holds.
                            if (dr[(int)colIndexs[j]] != DBNull.Value)
                            {
                                rs.Fields[colNames[j]].Value = dr[(int)colIndexs[j]];
                            }
                        }
                        if (AutoColIndex != -1)
                        {
                            // The auto-increment value is read from the new record before Update
                            // and copied back into the DataRow.
                            dr[AutoColIndex] = rs.Fields[AutoColName].Value;
                        }
                        rs.Update(Type.Missing, Type.Missing);
                        updateCount++;
                        // An added row stays in Rows after AcceptChanges, so it can be accepted at
                        // once.
                        dr.AcceptChanges();
                    }
                }
                if (deleteRow.Count > 0)
                {
                    foreach (DataRow dr in deleteRow)
                    {
                        dr.AcceptChanges();

                    }
                }
                rs.Close();
                // The count covers modified, deleted and added rows together.
                return updateCount;
            }
            finally
            {
                try
                {
                    if (fOpenedHere)
                    {
                        conn.Close();
                    }
                }
                finally
                {
                    fQueryConnState = -1;
                    fOpenedHere = false;
                }
            }

        }

        /// <summary>
        /// 使用特殊的Command更新DataTable,返回更新条数
        /// </summary>
        /// <param name="dataTable">表 DataTable或DataSet更新操作的DataDaTable或DataDaSet表</param>
        /// <param name="selectCommand">用于查询的命令对象</param>
        /// <param name="insertCommand"> 用于插入一条记录的命令对象</param>
        /// <param name="updateCommand">用于更新一条记录的命令对象 </param>
        /// <param name="deleteCommand"> 用于删除一条记录的命令对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int UpdateDataTable(DataTable dataTable, IDbCommand selectCommand, IDbCommand insertCommand, IDbCommand updateCommand, IDbCommand deleteCommand)
        {
            fQueryConnState = conn.State;
            try
            {
                if (fQueryConnState == (int)ObjectStateEnum.adStateClosed || fQueryConnState == 16)
                {
                    Open();
                    fOpenedHere = true;
                }

                int UpdateRowCount = 0;
                int insertRowCount = 0;
                int deleteRowCount = 0;

                int updateParaCount = 0;
                int deleteParaCount = 0;
                int insertParaCount = 0;
                System.Collections.Generic.List<System.Data.DataRow> deleteRow = null;
                // Each changed row runs its matching command once; rows in any other state are
                // skipped.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow dr = dataTable.Rows[i];
                    if (dr.RowState == DataRowState.Modified)
                    {
                        // The parameter count is read on first use. Zero also means "not yet
                        // read", so a command without parameters re-reads its count for every row.
                        if (updateParaCount == 0)
                        {
                            updateParaCount = updateCommand.Parameters.Count;
                        }

                        for (int j = 0; j < updateParaCount; j++)
                        {
                            System.Data.Common.DbParameter DP = (System.Data.Common.DbParameter)updateCommand.Parameters[j];
                            if (!string.IsNullOrEmpty(DP.SourceColumn))
                            {
                                // With SourceColumnNullMapping the parameter gets 1 when the
                                // column is DBNull and 0 otherwise, instead of the column value.
                                if (DP.SourceColumnNullMapping)
                                {
                                    DP.Value = dr[DP.SourceColumn, DP.SourceVersion] == DBNull.Value ? 1 : 0;
                                }
                                else
                                {
                                    DP.Value = dr[DP.SourceColumn, DP.SourceVersion];
                                }
                            }
                        }

                        int iResult = updateCommand.ExecuteNonQuery();
                        // Exactly one affected row counts as success. Zero or more than one
                        // throws, and earlier rows stay written and accepted.
                        switch (iResult)
                        {
                            case 0:
                                throw new Exception("未受影响的行数为0 更新失败");
                            case 1:
                                UpdateRowCount++;
                                dr.AcceptChanges();
                                break;
                            default:
                                // The number in the message is the count of rows updated so far,
                                // not the failing row's index.
                                throw new Exception("对行{" + UpdateRowCount + "}的更新失败");
                        }

                    }
                    else if (dr.RowState == DataRowState.Deleted)
                    {
                        if (deleteParaCount == 0)
                        {
                            deleteParaCount = deleteCommand.Parameters.Count;

                            deleteRow = new System.Collections.Generic.List<System.Data.DataRow>();
                        }

                        for (int j = 0; j < deleteParaCount; j++)
                        {
                            System.Data.Common.DbParameter DP = (System.Data.Common.DbParameter)deleteCommand.Parameters[j];
                            if (!string.IsNullOrEmpty(DP.SourceColumn))
                            {
                                // A deleted row has no current values, so delete parameters need
                                // SourceVersion Original or reading the row throws.
                                DP.Value = dr[DP.SourceColumn, DP.SourceVersion];
                            }
                        }

                        int iResult = deleteCommand.ExecuteNonQuery();
                        switch (iResult)
                        {
                            case 0:
                                throw new Exception("更新的行数为0 更新失败");
                            case 1:
                                deleteRowCount++;

                                // Deleted rows are accepted after the loop, since accepting one
                                // removes it from Rows and would shift the loop's indices.
                                deleteRow.Add(dr);
                                break;
                            default:
                                throw new Exception("对行{" + deleteRowCount + "}的更新失败");
                        }
                    }
                    else if (dr.RowState == DataRowState.Added)
                    {
                        if (insertParaCount == 0)
                        {
                            insertParaCount = insertCommand.Parameters.Count;
                        }
                        for (int j = 0; j < insertParaCount; j++)
                        {
                            // Insert parameters always read the row's current values; their
                            // SourceVersion is ignored.
                            if (!string.IsNullOrEmpty(((System.Data.Common.DbParameter)insertCommand.Parameters[j]).SourceColumn))
                            {
                                ((System.Data.Common.DbParameter)insertCommand.Parameters[j]).Value = dr[((System.Data.Common.DbParameter)insertCommand.Parameters[j]).SourceColumn];
                            }
                        }

                        int iResult = insertCommand.ExecuteNonQuery();
                        switch (iResult)
                        {
                            case 0:
                                throw new Exception("更新的行数为0 更新失败");
                            case 1:
                                insertRowCount++;
                                dr.AcceptChanges();
                                break;
                            default:
                                throw new Exception("对行{" + insertRowCount + "}的更新失败");
                        }
                    }

                }

                if (deleteRowCount > 0)
                {
                    foreach (DataRow dr in deleteRow)
                    {
                        dr.AcceptChanges();

                    }
                }

                return deleteRowCount + UpdateRowCount + insertRowCount;
            }
            finally
            {
                try
                {
                    if (fOpenedHere)
                    {
                        conn.Close();
                    }
                }
                finally
                {
                    fQueryConnState = -1;
                    fOpenedHere = false;
                }
            }
        }
        #endregion

        #region 主键

        /// <summary>
        /// 取得主键列表
        /// </summary>
        /// <param name="srcTable"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ArrayList GetPKList(string srcTable)
        {
            // Returns the key column names ordered by ORDINAL. An empty table name, or a table
            // without a key, gives an empty list.
            ArrayList PK = new ArrayList(3);

            if (string.IsNullOrEmpty(srcTable))
            {
                PK.Clear();
                return PK;
            }

            // The restrictions are catalog, schema and table name; DBNull leaves the first two
            // unrestricted.
            object Restrictions = new object[3] { System.DBNull.Value, System.DBNull.Value, srcTable };
            Recordset rs = conn.OpenSchema(SchemaEnum.adSchemaPrimaryKeys, Restrictions, miss);

            if (!rs.EOF)
            {
                object o = (object)rs.Fields["PK_NAME"].Value;
                while (!rs.EOF)
                {
                    string FieldName = (string)rs.Fields["COLUMN_NAME"].Value;
                    int i = Convert.ToInt32(rs.Fields["ORDINAL"].Value);
                    // Pads the list with empty names until ORDINAL fits, so schema rows may arrive
                    // in any order. Example: ID2 with ordinal 2 first gives an empty slot and ID2,
                    // then ID1 with ordinal 1 fills slot 0.
                    while (i > PK.Count)
                    {
                        PK.Add("");
                    }
                    PK[i - 1] = FieldName;
                    rs.MoveNext();
                }
            }
            rs.Close();
            return PK;
        }


        /// <summary>
        /// 从主键读取信息
        /// </summary>
        /// <param name="srcTable"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ArrayList pFindPK(string srcTable, System.Data.DataColumnCollection columns, ref string PK_NAME)
        {
            bool PKMatch = false;
            ArrayList PK = new ArrayList(3);

            // Unlike GetPKList, an empty table name returns null here rather than an empty list.
            if (string.IsNullOrEmpty(srcTable))
            {
                return null;
            }

            object Restrictions = new object[3] { System.DBNull.Value, System.DBNull.Value, srcTable };
            Recordset rs = conn.OpenSchema(SchemaEnum.adSchemaPrimaryKeys, Restrictions, miss);

            if (!rs.EOF)
            {
                // The index name comes from the first schema row and is later used as the
                // recordset's Seek index.
                PK_NAME = (string)rs.Fields["PK_NAME"].Value;
                PKMatch = true;
                while (!rs.EOF)
                {
                    string FieldName = (string)rs.Fields["COLUMN_NAME"].Value;

                    // Every key column must exist in the DataTable, because UpdateDataTable reads
                    // key values from it by name.
                    if (!columns.Contains(FieldName))
                    {
                        PKMatch = false;
                        break;
                    }

                    int i = Convert.ToInt32(rs.Fields["ORDINAL"].Value);
                    while (i > PK.Count)
                    {
                        PK.Add("");
                    }
                    PK[i - 1] = FieldName;
                    rs.MoveNext();
                }
            }
            rs.Close();
            // Also reached when the table has no primary key, since PKMatch then stays false.
            if (!PKMatch)
            {
                throw new Exception("主键信息在DataColumn中缺失");
            }
            return PK;
        }

        #endregion

      


   

        #region 属性

        [CLSCompliant(false)]
        public ADODB.Connection ADOConnection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return conn; }
        }

        public override System.Data.IDbConnection DbConnection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        /// <summary>
        /// ADO's numeric state is cast straight to ConnectionState without any mapping.
        /// </summary>
        public override ConnectionState State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ConnectionState)conn.State;
            }
        }

        public override IDbTransaction Transaction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }


        public override string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return conn.ConnectionString;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                conn.ConnectionString = value;
            }
        }



        /// <summary>
        /// 事务状态
        /// </summary>
        enum TRANSACTION_STATE
        {

            /// <summary>
            /// 事务未启动
            /// </summary>
            TRANSACTION_STATE_NONE = -1,

            /// <summary>
            /// 事务已启动
            /// </summary>
            TRANSACTION_STATE_BEGIN = 1
        }

        /// <summary>
        /// Tracks whether BeginTransaction has run. Open and Close consult it, so the connection is
        /// neither reopened nor closed during a transaction.
        /// </summary>
        private TRANSACTION_STATE fTransaction = TRANSACTION_STATE.TRANSACTION_STATE_NONE;

        #endregion
    }

}
