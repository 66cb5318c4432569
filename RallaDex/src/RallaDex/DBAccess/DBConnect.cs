/*
 * Puts one facade over a provider-specific IDBAccessBase backend for building commands and
 * parameters, running queries, handling transactions and filling DataTable and DataSet objects. An
 * instance gets its backend in one of three ways: from DBFactory using a DBTypeEnum and a
 * connection string; from a config value decoded through ConnStringCodec in the parameterless
 * constructor; or from an ADO.NET connection whose runtime type picks the wrapper class. Most
 * execute methods note whether the connection was Closed or Broken on entry, open it, call through
 * m_DBBase, and close it in finally only in that case, so a connection the caller opened stays
 * open. The current transaction lives in the backend, and PrepareCommand, the DataTable paths and
 * the update path copy it onto commands before they run. Two static fields, the config key and a
 * decrypted-value cache, are shared by every instance.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;

using System.Xml;

using RallaDex.Logger;

using RallaDex.DBAccess.DataBase;
using RallaDex.DBAccess.SqlDBAccess;
using RallaDex.DBAccess.AdoAccess;
using RallaDex.DBAccess.OleDBAccess;
using RallaDex.DBAccess.OracleDBAccess;
using RallaDex.DBAccess.SQLiteDBAccess;

using RallaDex.DBAccess.MySqlDBAccess;
using MySql.Data.MySqlClient;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;

namespace RallaDex.DBAccess
{
    /// <summary>
    /// DBConnect操作类
    /// </summary>
    public class DBConnect : IDisposable
    {
        /// <summary>
        /// 数据库类型 
        /// </summary>
        private DBTypeEnum m_DBEnum = DBTypeEnum.SQL;
        /// <summary>
        /// 连接字符串
        /// </summary>
        private String m_ConnString = String.Empty;

        /// <summary>
        /// 数据库访问基类对象
        /// </summary>
        private IDBAccessBase m_DBBase;

        /// <summary>
        /// 开启IDENTITY_INSERT
        /// </summary>
        public bool IsAddWithKey
        {
            // The getter and setter both forward to m_DBBase, so either one throws
            // NullReferenceException while no backend exists, for example after the parameterless
            // constructor found no config value.
            get { return (m_DBBase.IsAddWithKey); }
            set { m_DBBase.IsAddWithKey = value; }
        }

        /// <summary>
        /// Explicit prefix override. A null or empty value means the prefix is derived from
        /// m_DBEnum on every read.
        /// </summary>
        private string m_ParamPreFix;
        public string ParamPreFix
        {
            get
            {
                // A non-empty override wins over the database type. Setting "@" on an Oracle
                // instance returns "@", not ":".
                if (!string.IsNullOrEmpty(m_ParamPreFix))
                {
                    return m_ParamPreFix;
                }
                else
                {
                    // Fallback by type: Oracle and OracleExt give ":", MySql gives "?", and every
                    // other value, including None, SQLite, OleDb and ADO, falls to the default
                    // branch and gets "@".
                    switch (m_DBEnum)
                    {
                        case DBTypeEnum.Oracle:
                        case DBTypeEnum.OracleExt:
                            {
                                return ":";
                            }
                        case DBTypeEnum.MySql:
                            {
                                return "?";
                            }
                        default ://SQL
                            {
                                return "@";
                            }
                    }
                }
            }
            // Assigning null or "" puts the getter back on the type-based fallback.
            set { m_ParamPreFix = value; }
        }

        /// <summary>
        /// 基类对象（可扩展支持其它数据库对象）
        /// </summary>
        public IDBAccessBase DBAccessBase
        {
            // Assigning a backend here bypasses DBFactory, so m_DBEnum and m_ConnString keep their
            // earlier values and can disagree with the new backend.
            get { return m_DBBase; }
            set { m_DBBase = value; }
        }

        public IDbConnection DbConnection
        {
            get
            {
                // Null when no backend has been created yet, instead of throwing like ConnState
                // does.
                if (m_DBBase == null)
                {
                    return null;
                }
                else
                {
                    return m_DBBase.DbConnection;
                }
            }
            set
            {
                // A null value only detaches the connection from an existing backend. The backend
                // object, and any transaction it holds, stays in place.
                if (value == null)
                {
                    if (m_DBBase != null)
                    {
                        m_DBBase.DbConnection = null;
                    }
                }
                else
                {
                    // The concrete connection type chooses the wrapper: SqlClient, OleDb,
                    // OracleClient, Mono SQLite or MySql. Each matching branch replaces m_DBBase
                    // with a new wrapper, so a transaction held by the previous backend is no
                    // longer reachable through this instance. A connection of any other type
                    // matches no branch and leaves m_DBBase unchanged. m_DBEnum and m_ConnString
                    // are not touched, so ParamPreFix still follows the earlier type.
                    if (value is System.Data.SqlClient.SqlConnection)
                    {
                        m_DBBase = new SqlDbDirect((System.Data.SqlClient.SqlConnection)value);
                    }
                    else if (value is System.Data.OleDb.OleDbConnection)
                    {
                        m_DBBase = new OleDbDirect((System.Data.OleDb.OleDbConnection)value);
                    }
                    else if (value is System.Data.OracleClient.OracleConnection)
                    {
                        m_DBBase = new OracleDbDirect((System.Data.OracleClient.OracleConnection)value);
                    }
                    else if (value is SQLiteConnection)
                    {
                        // The Mono SqliteConnection, aliased as SQLiteConnection, is passed as its
                        // common DbConnection base type.
                        m_DBBase = new SQLiteDbDirect((System.Data.Common.DbConnection)(SQLiteConnection)value);
                    }
                    else if (value is MySqlConnection)
                    {
                        m_DBBase = new MySqlDbDirect((MySqlConnection)value);
                    }

                }
            }
        }

        /// <summary>
        /// DBConnection的连接字符串
        /// </summary>
        public String ConnectionString
        {
            get
            {
                // Only InitConnection sets this. When the backend came from the DbConnection,
                // DBAccessBase or Transaction setters, it keeps its previous value, which is empty
                // for an instance built without a connection string.
                return m_ConnString;
            }
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public DBTypeEnum DBEnum
        {
            get { return m_DBEnum; }
            set { m_DBEnum = value; }
        }

        /// <summary>
        /// 获取DBConnection的连接状态
        /// </summary>
        public System.Data.ConnectionState ConnState
        {
            // Reads the backend directly, with no null check. Every execute method that computes
            // exeCmd calls this first, so those methods throw when no backend exists.
            get { return m_DBBase.State; }
        }

        /// <summary>
		/// 获取或设置当前事务，若当前无事务则返回null
		/// </summary>
        public virtual System.Data.IDbTransaction Transaction
        {
            get
            {
                // With no backend there can be no transaction, so null is returned instead of
                // throwing.
                if (m_DBBase == null)
                {
                    return null;
                }
                else
                {
                    return (this.m_DBBase.Transaction);
                }
            }
            set
            {
                if (m_DBBase == null)
                {
                    // With no backend yet, a non-null transaction builds one from its own
                    // connection through the DbConnection setter. A null value with no backend is
                    // a no-op.
                    if (value != null)
                    {
                        this.DbConnection = value.Connection;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (value != null)
                {
                    // With a backend already present, the wrapper is rebuilt only when the
                    // transaction belongs to a different connection object. This keeps the stored
                    // transaction and the backend's connection in agreement.
                    bool isEquals = m_DBBase.DbConnection.Equals(value.Connection);

                    if (!isEquals)
                    {
                        this.DbConnection = value.Connection;
                    }
                }

                // Reached with a null value only when a backend exists, which clears its
                // transaction, so later commands run without one and OpenConn and CloseConn act
                // normally again.
                m_DBBase.Transaction = value;
            }
        }
        #region 私有静态字段/属性
        /// <summary>
        /// Config value read once by the static constructor and shared by all instances. Its text
        /// is used both as the key into the decrypt cache and as the input to GetDBEnum.
        /// </summary>
        private static String m_DBTypeKey;
        /// <summary>
        /// Key-to-decoded-string cache shared across instances, created lazily by GetDecryptCache.
        /// </summary>
        private static Dictionary<String,String> m_StaticCache;

        static DBConnect()
        {
            // Runs once before the type is first used. If it yields an empty string, the
            // parameterless constructor returns at once and builds no backend.
            m_DBTypeKey = ConnStringCodec.ConfigValueTransform.Decrypt("ConnTypeKey");
        }

        internal static Dictionary<String, String> GetDecryptCache()
        {
            // Created on first request, so the cache exists only after some caller has needed a
            // decoded value.
            if (m_StaticCache == null)
            {
                m_StaticCache = new Dictionary<string, string>();
            }
            return m_StaticCache;
        }

        private static String GetDBTypeStr()
        {
            // Retries the decode when the static constructor produced nothing. If it is still
            // empty, the method returns "" and the caller treats that as no connection.
            if (String.IsNullOrEmpty(m_DBTypeKey))
            {
                m_DBTypeKey = (ConnStringCodec.ConfigValueTransform.Decrypt("ConnTypeKey")); 

                if (String.IsNullOrEmpty(m_DBTypeKey))
                    return "";
            }

            String typeStr = "";

            // A cached entry holding "" counts as missing, and the check below decodes it again
            // instead of returning the empty value.
            if (GetDecryptCache().ContainsKey(m_DBTypeKey))
            {
                typeStr = GetDecryptCache()[m_DBTypeKey];
            }

            if (String.IsNullOrEmpty(typeStr))
            {
                // Decodes the key's own text and stores the result, so later calls with the same
                // key return the cached string without decoding again.
                typeStr = ConnStringCodec.ConfigValueTransform.Decrypt(m_DBTypeKey);
                GetDecryptCache()[m_DBTypeKey] = typeStr;
            }

            return typeStr;
        }

        /// <summary>
        /// Maps the text of m_DBTypeKey itself, not its decoded value, through GetDBEnum. Any text
        /// that is not one of the listed type names yields DBTypeEnum.None.
        /// </summary>
        private static DBTypeEnum getDBEnum()
        {
            return GetDBEnum(m_DBTypeKey);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 根据数据库类型和连接字符串创建数据库访问对象
        /// </summary>
        /// <param name="connString">连接字符串</param>
        private void InitConnection(String connString)
        {
            // DBFactory picks the backend class from m_DBEnum, so callers must set m_DBEnum before
            // calling this. Both constructors follow that order.
            m_DBBase = DBFactory.GetDBConnection(m_DBEnum, connString);
            m_ConnString = connString;
        }

        /// <summary>
        /// 打开连接并为Command对象设置当前事务
        /// </summary>
        /// <param name="cmd">Command对象</param>
        private void PrepareCommand(IDbCommand cmd)
        {
            // Opens first, which OpenConn skips while a transaction holds the connection, then
            // attaches the active transaction. SqlClient rejects a command run on a connection
            // with a pending transaction unless cmd.Transaction is set, so commands issued between
            // BeginTrans and Commit depend on this step.
            OpenConn();
            if (m_DBBase.Transaction != null)
            {
                cmd.Transaction = m_DBBase.Transaction;
            }
        }
        #endregion

        #region 公有构造函数
        public DBConnect()
        {
            // With no static key, the constructor leaves m_DBBase null and m_DBEnum at its SQL
            // default. Members that reach m_DBBase then fail until DBAccessBase, DbConnection or
            // Transaction supplies a backend.
            if (string.IsNullOrEmpty(m_DBTypeKey))
                return;

            //获取加密的连接字符串
            String connStr = GetDBTypeStr();

            // An empty decoded value also leaves the instance without a backend.
            if (!String.IsNullOrEmpty(connStr))
            {
                // The type is set before InitConnection because the factory reads m_DBEnum to
                // choose the backend.
                m_DBEnum = getDBEnum();
                this.InitConnection(connStr);
            }
        }

        public DBConnect(DBTypeEnum dataBaseEnum, String connString)
        {
            // Same order rule as above: the factory call inside InitConnection reads the type
            // assigned on the line before.
            m_DBEnum = dataBaseEnum;
            InitConnection(connString);
        }
        #endregion

        #region 静态方法（GetDBEnum）
        public static DBTypeEnum GetDBEnum(String dbTypeStr)
        {

            // Lower-casing makes the match case-insensitive: "MySQL" becomes "mysql" and returns
            // MySql. "oracle" returns None because only "ora" and "oraext" are recognised. A null
            // argument throws from ToLower.
            switch (dbTypeStr.ToLower())
            {
                case "sql": return DBTypeEnum.SQL;
                case "oledb": return DBTypeEnum.OleDb;
                case "ora": return DBTypeEnum.Oracle;
                case "ado": return DBTypeEnum.ADO;
                case "mysql": return DBTypeEnum.MySql;
                case "sqlite": return DBTypeEnum.SQLite;
                case "oraext": return DBTypeEnum.OracleExt;
                default: return DBTypeEnum.None;
            }
        }
        #endregion

        #region DBConnct析构函数
        ~DBConnect()
        {
            // The finalizer only drops references through the Transaction setter. It does not
            // dispose or close the connection, and Dispose suppresses it once cleanup has run.
            this.Transaction = null;
            this.m_DBBase = null;
        }
        #endregion 

        #region 实现接口:IDisposable
        /// <summary>
        /// 释放DataBase占用的资源
        /// </summary>
        public virtual void Dispose()
        {
            // Cleanup order is: dispose the transaction, dispose the connection, close the backend
            // if it does not report Closed, then detach the connection. Any exception in this
            // block is logged through Log.Error and not rethrown.
            try
            {
                if (this.m_DBBase != null)
                {
                    if (this.Transaction != null)
                    {
                        this.Transaction.Dispose();
                    }
                    if ((m_DBBase.DbConnection) != null) { (m_DBBase.DbConnection).Dispose(); }
                    if ((m_DBBase.State) != ConnectionState.Closed) { this.m_DBBase.Close(); }
                    if ((m_DBBase.DbConnection) != null) { m_DBBase.DbConnection = null; }
                }
            }
            catch (Exception Ex)
            {
                Log.Error("连接工具释放时异常:" + Ex.Message, Ex);
            }
            // These run even when the cleanup above failed. A second Dispose call skips the try
            // block because m_DBBase is null, and the Transaction setter then returns early, so
            // repeated calls do nothing further.
            this.Transaction = null;
            this.m_DBBase = null;
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IDataBase成员

        #region 公有虚方法
        /// <summary>
        /// 开启数据库连接
        /// </summary>
        public virtual void OpenConn()
        {
            // While a transaction with a live connection exists, the connection is already open
            // for it, so opening is skipped. Otherwise opening is delegated to the backend.
            if (this.Transaction == null || this.Transaction.Connection == null)
            {
                m_DBBase.Open();
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public virtual void CloseConn()
        {
            // The same guard means the finally blocks of the execute helpers never close a
            // connection that carries an active transaction.
            if (this.Transaction == null || this.Transaction.Connection == null)
            {
                m_DBBase.Close();
            }
        }

        /// <summary>
        /// 开启事务
        /// </summary>
        public virtual void BeginTrans()
        {
            // Opens first so the backend has a live connection to begin on. A second BeginTrans
            // while a transaction is active starts nothing new and does not throw here.
            OpenConn();
            if (this.Transaction == null || this.Transaction.Connection == null)
            {
                m_DBBase.BeginTransaction();
            }
        }

        /// <summary>
        /// 开启事务-指定级别
        /// </summary>
        public virtual void BeginTrans(System.Data.IsolationLevel isolationLevel)
        {
            // Same flow as the parameterless overload. The isolation level is ignored when a
            // transaction is already active.
            OpenConn();
            if (this.Transaction == null || this.Transaction.Connection == null)
            {
                m_DBBase.BeginTransaction(isolationLevel);
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public virtual void RollBackTrans()
        {
            // After the rollback, CloseConn closes only if the backend no longer reports a
            // transaction or that transaction's Connection is null, which is what ADO.NET
            // transactions report once completed.
            m_DBBase.RollBackTransaction();
            CloseConn();
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public virtual void CommitTrans()
        {
            // Same commit-then-close flow as RollBackTrans. The connection is closed only once the
            // transaction no longer holds it.
            m_DBBase.CommitTransaction();
            CloseConn();
        }

        /// <summary>
        /// 创建一个操作Command对象
        /// </summary>
        /// <returns>指定类型的Command对象</returns>
        public virtual System.Data.IDbCommand CreateCmd()
        {
            // The new command has no transaction attached. PrepareCommand or the DataTable methods
            // attach one when the command is run through this class.
            return m_DBBase.CreateCommand();
        }

        /// <summary>
        /// 创建一个指定CmdText的Command对象
        /// </summary>
        /// <param name="cmdText">CommandText属性值</param>
        /// <returns>指定类型的Command对象</returns>
        public virtual System.Data.IDbCommand CreateCmd(String cmdText)
        {
            return m_DBBase.CreateCommand(cmdText);
        }

        /// <summary>
        /// 创建一个指定CmdText,CmdType的Command对象
        /// </summary>
        /// <param name="cmdText">CommandText属性值</param>
        /// <param name="cmdType">CommandType属性值</param>
        /// <returns>指定类型的Command对象</returns>
        public virtual System.Data.IDbCommand CreateCmd(String cmdText, System.Data.CommandType cmdType)
        {
            // The backend creates the command with its text; the command type is set afterwards.
            IDbCommand cmd = m_DBBase.CreateCommand(cmdText);
            cmd.CommandType = cmdType;
            return cmd;
        }

        /// <summary>
        /// 设置指定Command对象的命令语句
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <param name="cmdText">指定Command对象的命令语句</param>
        /// <param name="cmdType">Command对象的命令语句类型</param>
        public virtual void SetCmdText(IDbCommand cmd, String cmdText, System.Data.CommandType cmdType)
        {
            // Overwrites the text and type but leaves any parameters already on the command.
            cmd.CommandText = cmdText;
            cmd.CommandType = cmdType;
        }

        /// <summary>
        /// 设置Command对象的命令语句及语句参数
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <param name="cmdText">指定Command对象的命令语句</param>
        /// <param name="cmdType">Command对象的命令语句类型</param>
        /// <param name="cmdParameters">Command对象命令语句的参数</param>
        public virtual void SetCmdText(IDbCommand cmd, String cmdText, System.Data.CommandType cmdType, params System.Data.IDbDataParameter[] cmdParameters)
        {
            // Parameters are appended after the text is set. Existing ones stay, so calling this
            // twice with the same names adds duplicates.
            SetCmdText(cmd, cmdText, cmdType);
            AddCmdParameter(cmd, cmdParameters);
        }

        /// <summary>
        /// 创建一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="direction">参数类型(输入型,输出型等)</param>
        /// <param name="dbType">参数数据类型</param>
        /// <param name="size">参数长度</param>
        /// <returns>一个IDbParameter对象</returns>
        public virtual System.Data.IDbDataParameter CreateCmdParameter(IDbCommand cmd, String parameterName, ParameterDirection direction, System.Data.DbType dbType, int size)
        {
            // Creation is left to the backend so each provider builds its own parameter type; the
            // parameter is not added to the command.
            return m_DBBase.CreateCmdParameter(cmd, parameterName, direction, dbType, size);
        }

        /// <summary>
        /// 创建一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="direction">参数类型(输入型,输出型等)</param>
        /// <param name="dbType">参数数据类型</param>
        /// <param name="size">参数长度</param>
        /// <param name="value">参数值</param>
        /// <returns>一个IDbParameter对象</returns>
        public virtual System.Data.IDbDataParameter CreateCmdParameter(IDbCommand cmd, String parameterName, ParameterDirection direction, System.Data.DbType dbType, int size, Object value)
        {
            return m_DBBase.CreateCmdParameter(cmd, parameterName, direction, dbType, size, value);
        }

        /// <summary>
        /// 创建一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="direction">参数类型(输入型,输出型等)</param>
        /// <returns>一个IDbParameter对象</returns>
        public virtual System.Data.IDbDataParameter CreateCmdParameter(IDbCommand cmd, String parameterName, ParameterDirection direction)
        {
            // Uses the command's own CreateParameter rather than the backend, so the parameter
            // matches the command's provider. DbType, Size and Value are left at their defaults,
            // and the parameter is not added to cmd.Parameters.
            IDbDataParameter dbParam = cmd.CreateParameter();
            dbParam.ParameterName = parameterName;
            dbParam.Direction = direction;

            return dbParam;
        }

        /// <summary>
        /// 创建一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <returns>一个IDbParameter对象</returns>
        public virtual System.Data.IDbDataParameter CreateCmdParameter(IDbCommand cmd, String parameterName)
        {
            // Shorthand for an input parameter with only a name set.
            return CreateCmdParameter(cmd, parameterName, System.Data.ParameterDirection.Input);
        }

        /// <summary>
        /// 创建一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="dbType">参数数据类型</param>
        /// <returns>一个IDbParameter对象</returns>
        public virtual System.Data.IDbDataParameter CreateCmdParameter(IDbCommand cmd, String parameterName, System.Data.DbType dbType)
        {
            // Builds on the name-and-direction overload and then sets DbType, leaving Size at its
            // default.
            IDbDataParameter dbParam = CreateCmdParameter(cmd, parameterName, System.Data.ParameterDirection.Input);
            dbParam.DbType = dbType;

            return dbParam;
        }

        /// <summary>
        /// 创建一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="dbType">参数数据类型</param>
        /// <param name="size">参数长度</param>
        /// <returns>一个IDbParameter对象</returns>
        public virtual System.Data.IDbDataParameter CreateCmdParameter(IDbCommand cmd, String parameterName, System.Data.DbType dbType, int size)
        {
            // Fixes the direction to Input and lets the backend set type and size.
            return m_DBBase.CreateCmdParameter(cmd, parameterName, ParameterDirection.Input, dbType, size);
        }

        /// <summary>
        /// 创建一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="dbType">参数数据类型</param>
        /// <param name="size">参数长度</param>
        /// <param name="value">参数值</param>
        /// <returns>一个IDbParameter对象</returns>
        public virtual System.Data.IDbDataParameter CreateCmdParameter(IDbCommand cmd, String parameterName, System.Data.DbType dbType, int size, Object value)
        {
            // Same as above, with the value passed through to the backend.
            return m_DBBase.CreateCmdParameter(cmd, parameterName, ParameterDirection.Input, dbType, size, value);
        }

        /// <summary>
        /// 添加一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="direction">参数类型(输入型,输出型等)</param>
        /// <param name="dbType">参数数据类型</param>
        /// <param name="size">参数长度</param>
        public virtual void AddCmdParameter(IDbCommand cmd, String parameterName, ParameterDirection direction, System.Data.DbType dbType, int size)
        {
            // The AddCmdParameter overloads create a parameter and append it to cmd.Parameters in
            // one step, using the matching CreateCmdParameter path.
            cmd.Parameters.Add(m_DBBase.CreateCmdParameter(cmd, parameterName, direction, dbType, size));
        }

        /// <summary>
        ///  添加一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="direction">参数类型(输入型,输出型等)</param>
        /// <param name="dbType">参数数据类型</param>
        /// <param name="size">参数长度</param>
        /// <param name="Value">参数值</param>
        public virtual void AddCmdParameter(IDbCommand cmd, String parameterName, System.Data.ParameterDirection direction, System.Data.DbType dbType, int size, Object Value)
        {
            cmd.Parameters.Add(m_DBBase.CreateCmdParameter(cmd, parameterName, direction, dbType, size, Value));
        }

        /// <summary>
        /// 添加一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="direction">参数类型(输入型,输出型等)</param>
        public virtual void AddCmdParameter(IDbCommand cmd, String parameterName, System.Data.ParameterDirection direction)
        {
            // Goes through the command-based factory, so the added parameter has a name and
            // direction but no type, size or value.
            cmd.Parameters.Add(CreateCmdParameter(cmd, parameterName, direction));
        }

        /// <summary>
        /// 添加一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        public virtual void AddCmdParameter(IDbCommand cmd, String parameterName)
        {
            cmd.Parameters.Add(CreateCmdParameter(cmd, parameterName, System.Data.ParameterDirection.Input));
        }

        /// <summary>
        /// 添加一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="dbType">参数数据类型</param>
        public virtual void AddCmdParameter(IDbCommand cmd, String parameterName, System.Data.DbType dbType)
        {
            // Input parameter with a DbType; size and value stay unset.
            cmd.Parameters.Add(CreateCmdParameter(cmd, parameterName, dbType));
        }

        /// <summary>
        /// 添加一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="dbType">参数数据类型</param>
        /// <param name="size">参数长度</param>
        public virtual void AddCmdParameter(IDbCommand cmd, String parameterName, System.Data.DbType dbType, int size)
        {
            cmd.Parameters.Add(CreateCmdParameter(cmd, parameterName, dbType, size));
        }

        /// <summary>
        /// 添加一个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="dbType">参数数据类型</param>
        /// <param name="size">参数长度</param>
        /// <param name="value">参数值</param>
        public virtual void AddCmdParameter(IDbCommand cmd, String parameterName, System.Data.DbType dbType, int size, Object value)
        {
            cmd.Parameters.Add(CreateCmdParameter(cmd, parameterName, dbType, size, value));
        }

        /// <summary>
        /// 添加多个数据参数
        /// </summary>
        /// <param name="cmd">IDbCommand对象</param>
        /// <param name="cmdParameters">IDataParameter[]类型的参数值</param>
        public virtual void AddCmdParameter(IDbCommand cmd, params System.Data.IDbDataParameter[] cmdParameters)
        {
            // A null or empty array adds nothing. Each supplied parameter object is added as it
            // is, without copying.
            if ((cmdParameters != null) && (cmdParameters.Length > 0))
            {
                foreach (IDbDataParameter parameter in cmdParameters)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// 直接根据参数名和参数值添加数据参数 (适用于输入类型数据参数的添加)
        /// </summary>
        /// <param name="cmd">Sql语句Command对象</param>
        /// <param name="parameterName">参数名</param>
        /// <param name="parameterValue">参数值</param>
        public virtual void AddCmdParamWithValue(IDbCommand cmd, String parameterName, Object parameterValue)
        {
            // Delegated so each backend can apply its own rules for building a parameter from a
            // name and a value.
            m_DBBase.AddCmdParamWithValue(cmd, parameterName, parameterValue);
        }

        /// <summary>
        /// 创建一个DbCommandBuilder对象
        /// </summary>
        /// <param name="da">一个DataAdapter对象</param>
        public virtual System.Data.Common.DbCommandBuilder CreateCommandBuilder(DbDataAdapter da)
        {
            // The backend's builder is cast to DbCommandBuilder, so a backend that returns another
            // type makes this throw InvalidCastException.
            return ((DbCommandBuilder)m_DBBase.CreateCommandBuilder(da));
        }

        /// <summary>
        /// 创建一个DataAdapter对象
        /// </summary>
        /// <param name="selectCmd">查询语句对应的Command对象</param>
        public virtual DbDataAdapter CreateDbAdapter(IDbCommand selectCmd)
        {
            // The adapter wraps the given select command; the transaction is not copied onto it
            // here.
            return m_DBBase.CreateDbAdapter(selectCmd);
        }

        /// <summary>
        /// 创建一个DataAdapter对象
        /// </summary>
        /// <param name="selectCmd">查询语句</param>
        public virtual System.Data.Common.DbDataAdapter CreateDbAdapter(String selectCmd)
        {
            // The backend builds the select command from the text. FillDataSet treats a null
            // result from this overload as "no adapter for this backend".
            return m_DBBase.CreateDbAdapter(selectCmd);
        }

        #region 数据库执行(Insert,Delete,Update)-ExecuteNonQuery

        /// <summary>
        ///  执行增删改操作，返回受影响行数
        /// </summary>
        /// <param name="cmd">Sql语句Command对象</param>
        /// <returns></returns>
        public virtual int ExecuteNonQuery(IDbCommand cmd)
        {
            // exeCmd is true only when the connection was Closed or Broken on entry, and only then
            // does finally close it. For example, after a caller's OpenConn the state is Open,
            // exeCmd is false, and the connection stays open for the next call.
            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;

            try
            {
                // Opens if needed and attaches the active transaction before the backend runs the
                // command.
                PrepareCommand(cmd);
                return m_DBBase.ExecuteNonQuery(cmd);
            }
            finally
            {
                if (exeCmd) { this.CloseConn(); }
            }
        }

        /// <summary>
        /// 执行增删改操作，返回受影响行数
        /// </summary>
        /// <param name="cmdText">Sql查询语句</param>
        /// <returns></returns>
        public virtual int ExecuteNonQuery(String cmdText)
        {
            // The using block disposes the temporary command after its row count has been
            // returned.
            using (IDbCommand cmd = this.CreateCmd(cmdText)) { return this.ExecuteNonQuery(cmd); }
        }

        /// <summary>
        /// 执行增删改操作，返回受影响行数
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public virtual int ExecuteNonQuery(CommandType cmdType, String cmdText, params IDbDataParameter[] commandParameters)
        {
            // Same open-and-restore pattern. Here the backend builds the command from type, text
            // and parameters.
            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;
            try
            {
                OpenConn();
                return m_DBBase.ExecuteNonQuery(cmdType, cmdText, commandParameters);
            }
            finally
            {
                if (exeCmd) { this.CloseConn(); }
            }
        }

        /// <summary>
        /// 执行增删改操作，返回受影响行数 
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public virtual int ExecuteNonQuery(CommandType cmdType, String cmdText)
        {
            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;

            try
            {
                OpenConn();
                // A null parameter array tells the backend the command has no parameters.
                return m_DBBase.ExecuteNonQuery(cmdType, cmdText, null);
            }
            finally
            {
                if (exeCmd) { this.CloseConn(); }
            }
        }
        #endregion

        #region 数据库执行(Select)-ExecuteReader
        /// <summary>
        /// 执行查询形SQL语句并返回一个DataReader对象
        /// </summary>
        /// <param name="selectText">执行查询的SQL语句</param>
        /// <returns>IDataReader对象</returns>
        public virtual System.Data.IDataReader GetDbReader(String selectText)
        {
            // CloseConnection makes closing the returned reader also close the connection. That is
            // why no finally block closes it here.
            return GetDbReader(selectText, System.Data.CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 执行查询形SQL语句并返回一个DataReader对象
        /// </summary>
        /// <param name="selectText">执行查询的SQL语句</param>
        /// <param name="cmdBehavior"></param>
        /// <returns>IDataReader对象</returns>
        public virtual System.Data.IDataReader GetDbReader(String selectText, CommandBehavior cmdBehavior)
        {
            // CreateCmd attaches no transaction. The overload below adds one through
            // PrepareCommand.
            IDbCommand cmd = CreateCmd(selectText);
            return GetDbReader(cmd, cmdBehavior);
        }

        /// <summary>
        /// 根据指定的命令类型，命令语句和相应参数查询数据库
        /// 返回IDataReader
        /// </summary>
        /// <param name="cmdType">指定Sql语句命令类型</param>
        /// <param name="cmdText">指定Sql语句命令</param>
        /// <param name="commandParameters">语句中包含的参数</param>
        /// <returns>IDataReader对象</returns>
        public virtual System.Data.IDataReader GetDbReader(CommandType cmdType, String cmdText, params IDbDataParameter[] commandParameters)
        {
            // CloseConnection is the default behaviour for the parameterised overload as well.
            return GetDbReader(cmdType, cmdText, System.Data.CommandBehavior.CloseConnection, commandParameters);
        }

        /// <summary>
        /// 根据指定的命令类型，命令语句和相应参数查询数据库
        /// 返回IDataReader
        /// </summary>
        /// <param name="cmdType">指定Sql语句命令类型</param>
        /// <param name="cmdText">指定Sql语句命令</param>
        /// <param name="cmdBehavior"></param>
        /// <param name="commandParameters">语句中包含的参数</param>
        /// <returns>IDataReader对象</returns>
        public virtual System.Data.IDataReader GetDbReader(CommandType cmdType, String cmdText, System.Data.CommandBehavior cmdBehavior, params IDbDataParameter[] commandParameters)
        {
            // Opens without a matching close. The reader and the chosen behaviour decide when the
            // connection closes.
            this.OpenConn();
            return m_DBBase.ExecuteReader(cmdType, cmdText, cmdBehavior, commandParameters);
        }

        /// <summary>
        /// 执行Command对象并返回一个DataReader对象
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public virtual System.Data.IDataReader GetDbReader(System.Data.IDbCommand cmd)
        {
            return GetDbReader(cmd, System.Data.CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 执行Command对象并返回一个DataReader对象
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="cmdBehavior"></param>
        /// <returns></returns>
        public virtual System.Data.IDataReader GetDbReader(System.Data.IDbCommand cmd, System.Data.CommandBehavior cmdBehavior)
        {
            // PrepareCommand opens the connection and attaches the transaction. The reader is
            // returned still open, so the caller must close or dispose it.
            PrepareCommand(cmd);

            return cmd.ExecuteReader(cmdBehavior);
        }
        #endregion

        #region 数据库执行(Select)-ExecuteScalar

        /// <summary>
        /// 执行查询，并返回查询所返回的结果集中第一行的第一列
        /// </summary>
        /// <param name="cmdText">SQL查询语句</param>
        /// <returns></returns>
        public virtual object GetScalar(string cmdText)
        {
            // Delegates to the command overload, so an empty result also comes back as
            // DBNull.Value.
            using (IDbCommand cmd = this.CreateCmd(cmdText)) { return this.GetScalar(cmd); }
        }

        /// <summary>
        /// 执行SQL语句，返回指定格式结果的第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL查询语句</param>
        /// <returns></returns>
        public virtual object GetScalar(CommandType cmdType, String cmdText, params IDbDataParameter[] commandParameters)
        {
            // Same open-and-restore pattern as ExecuteNonQuery. The backend's value is returned
            // unchanged, including null.
            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;

            try
            {
                OpenConn();
                return m_DBBase.ExecuteScalar(cmdType, cmdText, commandParameters);
            }
            finally
            {
                if (exeCmd) { this.CloseConn(); }
            }
        }

        /// <summary>
        /// 执行SQL语句，返回指定格式结果的第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL查询语句</param>
        /// <returns></returns>
        public virtual object GetScalar(CommandType cmdType, String cmdText)
        {
            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;
            try
            {
                OpenConn();
                // Same as the overload above, with no parameters.
                return m_DBBase.ExecuteScalar(cmdType, cmdText, null);
            }
            finally
            {
                if (exeCmd) { this.CloseConn(); }
            }
        }

        /// <summary>
        /// 执行SQL语句，返回指定格式结果的第一行第一列
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <returns></returns>
        public virtual object GetScalar(System.Data.IDbCommand cmd)
        {
            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;
            try
            {
                // Opens if needed and attaches the transaction before the backend runs the
                // command.
                PrepareCommand(cmd);
                Object rtn = m_DBBase.ExecuteScalar(cmd);
                // A null result, for example from a query that returned no rows, is converted to
                // DBNull.Value, so callers of this overload and the text overload test a single
                // sentinel. The CommandType overloads do not convert.
                return (rtn == null) ? System.DBNull.Value : rtn;
            }
            finally
            {
                if (exeCmd) { this.CloseConn(); }
            }
        }
        #endregion

        #region 数据库执行(Select)-返回数据表(DataTable)
        /// <summary>
        /// 根据Command对象返回一表示结果集的DataTable对象
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(System.Data.IDbCommand cmd)
        {
            // The current transaction, or null when none is active, overwrites whatever the
            // command carried. The connection is not opened or closed here; the backend handles
            // it.
            cmd.Transaction = m_DBBase.Transaction;
            return (m_DBBase.ExecuteDataTable(cmd));
        }

        /// <summary>
        /// 根据SQL语句返回一表示结果集的DataTable对象
        /// </summary>
        /// <param name="selectText">SQL语句</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(String selectText)
        {
            // No transaction handling here: the backend builds and runs the command from the text.
            return (m_DBBase.ExecuteDataTable(selectText));
        }

        /// <summary>
        /// 根据指定Command对象和表名返回表示结果集的DataTable对象
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <param name="srcTable">表名</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(IDbCommand cmd, String srcTable)
        {
            cmd.Transaction = m_DBBase.Transaction;
            // Same transaction copy as the single-argument command overload, with the result table
            // name passed to the backend.
            return (m_DBBase.ExecuteDataTable(cmd, srcTable));
        }

        /// <summary>
        /// 根据指定SQL查询语句和表名返回表示结果集的DataTable对象        
        /// </summary>
        /// <param name="selectText">SQL查询语句</param>
        /// <param name="srcTable">表名</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(String selectText, String srcTable)
        {
            return (m_DBBase.ExecuteDataTable(selectText, srcTable));
        }

        /// <summary>
        /// 根据指定命令类型、命令串和参数返回表示结果集的DataTable对象        
        /// </summary>        
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">命令串</param>
        /// <param name="cmdParameters">命令执行的参数</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(System.Data.CommandType cmdType, String cmdText, params System.Data.IDbDataParameter[] cmdParameters)
        {
            // Type, text and parameters go straight to the backend, with no connection handling in
            // this class.
            return m_DBBase.ExecuteDataTable(cmdType, cmdText, cmdParameters);
        }

        /// <summary>
        /// 根据指定命令类型、命令串返回表示结果集的DataTable对象        
        /// </summary>        
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">命令串</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(System.Data.CommandType cmdType, String cmdText)
        {
            return m_DBBase.ExecuteDataTable(cmdType, cmdText, null);
        }

        /// <summary>
        /// 根据指定SQL 语句和查询的记录数返回表示结果集的DataTable对象
        /// </summary>
        /// <param name="selectText">SQL 语句</param>
        /// <param name="startIndex">查询起始记录位置</param>
        /// <param name="maxRecords">查询的记录数</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(String selectText, int startIndex, int maxRecords)
        {
            // The start index and record count are passed to the backend unchanged. How rows are
            // skipped depends on that backend.
            return m_DBBase.ExecuteDataTable(selectText, startIndex, maxRecords);
        }

        /// <summary>
        /// 根据指定Command对象和查询的记录数返回表示结果集的DataTable对象        
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <param name="startIndex">查询起始记录位置</param>
        /// <param name="maxRecords">查询的记录数</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(System.Data.IDbCommand cmd, int startIndex, int maxRecords)
        {
            cmd.Transaction = m_DBBase.Transaction;
            // The transaction is copied first so a paged read inside a transaction sees its
            // uncommitted rows.
            return (m_DBBase.ExecuteDataTable(cmd, startIndex, maxRecords));
        }

        /// <summary>
        /// 根据指定命令类型、命令串和参数返回表示结果集的DataTable对象        
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">命令串</param>
        /// <param name="srcTableName">数据表名称</param>
        /// <param name="cmdParameters">命令执行的参数</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(System.Data.CommandType cmdType, String cmdText, String srcTableName, params System.Data.IDbDataParameter[] cmdParameters)
        {
            DataTable dt = m_DBBase.ExecuteDataTable(cmdType, cmdText, cmdParameters);

            // A null or empty name becomes "", and any other name is trimmed. For example, "
            // Orders " becomes "Orders".
            dt.TableName = (String.IsNullOrEmpty(srcTableName)) ? "" : srcTableName.Trim();

            return (dt);
        }

        /// <summary>
        /// 根据指定命令类型、命令串返回表示结果集的DataTable对象        
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">命令串</param>
        /// <param name="srcTableName">数据表名称</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(System.Data.CommandType cmdType, String cmdText, String srcTableName)
        {
            // Passes a null parameter array, which the backend receives as no parameters.
            return GetDataTable(cmdType, cmdText, srcTableName, null);
        }

        /// <summary>
        /// 根据指定SQL 语句和查询的记录数返回表示结果集的DataTable对象
        /// </summary>
        /// <param name="selectText">SQL 语句</param>
        /// <param name="startIndex">查询起始记录位置</param>
        /// <param name="maxRecords">查询的记录数</param>
        /// <param name="srcTableName">数据表名称</param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(String selectText, int startIndex, int maxRecords, String srcTableName)
        {
            DataTable dt = m_DBBase.ExecuteDataTable(selectText, startIndex, maxRecords);
            // Same naming rule as the parameterised overload: "" for null or empty, otherwise
            // trimmed.
            dt.TableName = (String.IsNullOrEmpty(srcTableName)) ? "" : srcTableName.Trim();

            return dt;
        }

        /// <summary>
        /// 根据指定Command对象和值返回查询的记录数表示结果集的DataTable对象        
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <param name="startIndex">查询起始记录位置</param>
        /// <param name="maxRecords">查询的记录数</param>
        /// <param name="srcTableName"></param>
        /// <returns></returns>
        public virtual System.Data.DataTable GetDataTable(System.Data.IDbCommand cmd, int startIndex, int maxRecords, String srcTableName)
        {
            cmd.Transaction = m_DBBase.Transaction;
            DataTable dt = m_DBBase.ExecuteDataTable(cmd, startIndex, maxRecords);

            // The transaction was attached before the paged read, and the name is normalised the
            // same way afterwards.
            dt.TableName = (String.IsNullOrEmpty(srcTableName)) ? "" : srcTableName.Trim();

            return dt;
        }
        #endregion

        #region 数据库执行(Select)-返回数据填充到数据集(DataSet)
        /// <summary>
        /// 根据指定SQL语句填充DataSet
        /// </summary>
        /// <param name="dataSet">DataSet对象</param>
        /// <param name="selectText">SQL查询语句</param>
        /// <param name="srcTable">DataSet中的新DataTable命名</param>
        public virtual int FillDataSet(System.Data.DataSet dataSet, String selectText, String srcTable)
        {
            int result = -1;

            // A null adapter sends the method to the backend's DataTable path. In that case result
            // is 1, meaning one table was added, not a row count.
            DbDataAdapter dbda = m_DBBase.CreateDbAdapter(selectText);
            if (dbda == null)
            {
                dataSet.Tables.Add(m_DBBase.ExecuteDataTable(selectText, srcTable));
                result = 1;
            }
            else
            {
                // The using block disposes the adapter once the fill is done. On this path result
                // is the row count returned by Fill.
                using (dbda)
                {
                    if (!String.IsNullOrEmpty(srcTable))
                    {
                        // With a name, the first result set goes to a table of that name, and
                        // further ones are named name1, name2 and so on by DbDataAdapter. The SQL
                        // text is also stored on that table's ExtendedProperties.
                        result = dbda.Fill(dataSet, srcTable.Trim());
                        dataSet.Tables[srcTable].ExtendedProperties[ExtPropKeys.Defaults.CommandTextKey] = selectText;//将执行的sql语句添加至子集的扩展属性
                    }
                    else
                    {
                        // Without a name, DbDataAdapter uses its default table names: "Table",
                        // then "Table1" and so on.
                        result = dbda.Fill(dataSet);
                    }
                }
            }

            // Runs on every path and overwrites any text stored by an earlier fill into the same
            // DataSet.
            dataSet.ExtendedProperties[ExtPropKeys.Defaults.CommandTextKey] = selectText;//将执行的sql语句添加至数据集的扩展属性

            return (result);
        }
        /// <summary>
        /// 根据指定SQL语句填充DataSet
        /// </summary>
        /// <param name="dataSet">DataSet对象</param>
        /// <param name="selectText">SQL查询语句</param>
        /// <param name="startIndex">查询起始记录位置</param>
        /// <param name="maxRecords">查询的记录数</param>
        /// <param name="srcTable">DataSet中的新DataTable命名</param>
        public virtual int FillDataSet(System.Data.DataSet dataSet, String selectText, int startIndex, int maxRecords, String srcTable)
        {
            int result = -1;
            DbDataAdapter dbda = m_DBBase.CreateDbAdapter(selectText);
            if (dbda == null)
            {
                // Fallback path: the backend returns one paged table, renamed only when a
                // non-empty name is given, and result is 1. DataSet.Tables.Add throws if the
                // DataSet already has a table with that name.
                DataTable dt = m_DBBase.ExecuteDataTable(selectText, startIndex, maxRecords);
                if (!String.IsNullOrEmpty(srcTable))
                {
                    dt.TableName = srcTable.Trim();
                }
                dataSet.Tables.Add(dt);
                result = 1;
            }
            else
            {
                using (dbda)
                {
                    if (!String.IsNullOrEmpty(srcTable))
                    {
                        // Fills at most maxRecords rows starting at record startIndex into the
                        // named table, and returns the number of rows added.
                        result = dbda.Fill(dataSet, startIndex, maxRecords, srcTable.Trim());
                        dataSet.Tables[srcTable].ExtendedProperties[ExtPropKeys.Defaults.CommandTextKey] = selectText;//将执行的sql语句添加至子集的扩展属性
                    }
                    else
                    {
                        // With no name, the number of statements is estimated by splitting on ';'
                        // and dropping empty pieces, and one empty DataTable is created for each.
                        // For example, "select a from t; select b from u;" gives two tables. Fill
                        // then fills them in result-set order before they are added to the
                        // DataSet.
                        String[] sqlStrs = selectText.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        DataTable[] dts = new DataTable[sqlStrs.Length];
                        for (int i = 0; i < dts.Length; i++)
                        {
                            dts[i] = new DataTable();
                        }
                        result = dbda.Fill(startIndex, maxRecords, dts);
                        foreach (DataTable dt in dts)
                        {
                            dataSet.Tables.Add(dt);
                        }

                    }
                }
            }

            dataSet.ExtendedProperties[ExtPropKeys.Defaults.CommandTextKey] = selectText;//将执行的sql语句添加至数据集的扩展属性
            return (result);
        }
        /// <summary>
        /// 根据指定SQL语句填充DataSet
        /// </summary>
        /// <param name="dataSet">DataSet对象</param>
        /// <param name="selectText">SQL查询语句</param>
        public virtual int FillDataSet(System.Data.DataSet dataSet, String selectText)
        {
            // A null name selects the unnamed branch of the three-argument overload.
            return FillDataSet(dataSet, selectText, null);
        }

        /// <summary>
        /// 根据指定Command对象返回一个表示结果集的DataSet
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <returns></returns>
        public virtual System.Data.DataSet GetDataSet(System.Data.IDbCommand cmd)
        {
            // A null table name leaves the naming to the backend.
            return GetDataSet(cmd, null);
        }

        /// <summary>
        /// 根据指定Command对象返回表示结果集的并为表指定名称DataSet对象        
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <param name="srcTable">表名</param>
        /// <returns></returns>
        public virtual System.Data.DataSet GetDataSet(System.Data.IDbCommand cmd, String srcTable)
        {
            // This path neither opens nor closes the connection and does not copy the transaction
            // onto the command. The backend does the whole job.
            return (m_DBBase.ExecuteDataSet(cmd, srcTable));
        }

        /// <summary>
        /// 根据指定SQL查询语句返回一个表示结果集的DataSet
        /// </summary>
        /// <param name="selectText">SQL查询语句</param>
        public virtual System.Data.DataSet GetDataSet(String selectText)
        {
            // The temporary command is disposed once the DataSet has been built.
            using (IDbCommand cmd = m_DBBase.CreateCommand(selectText)) { return this.GetDataSet(cmd, null); }
        }

        /// <summary>
        /// 根据指定SQL查询语句及表名返回表示结果集的并为表指定名称DataSet对象        
        /// </summary>
        /// <param name="selectText">SQL查询语句</param>
        /// <param name="srcTable">表名</param>
        /// <returns></returns>
        public virtual System.Data.DataSet GetDataSet(String selectText, String srcTable)
        {
            using (IDbCommand cmd = m_DBBase.CreateCommand(selectText)) { return this.GetDataSet(cmd, srcTable); }
        }

        /// <summary>
        /// 根据指定命令类型，命令文本和参数返回一个表示结果集的DataSet
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">命令文本</param>
        /// <param name="cmdParameters">命令参数</param>
        public virtual System.Data.DataSet GetDataSet(System.Data.CommandType cmdType, String cmdText, params System.Data.IDbDataParameter[] cmdParameters)
        {
            using (IDbCommand cmd = m_DBBase.CreateCommand(cmdText))
            {
                // The command type must be set before the backend runs the command, or the text is
                // treated with the provider's default type.
                cmd.CommandType = cmdType;

                if (cmdParameters != null)
                {
                    foreach (IDbDataParameter parameter in cmdParameters)
                    {
                        cmd.Parameters.Add(parameter);
                    }
                }

                DataSet result = this.GetDataSet(cmd, null);
                // Clearing detaches the caller's parameter objects before the command is disposed.
                // ADO.NET providers such as SqlClient refuse a parameter that still belongs to
                // another command's collection, so this lets the caller reuse the same objects.
                cmd.Parameters.Clear();

                return result;
            }
        }

        /// <summary>
        /// 根据指定命令类型，命令文本返回一个表示结果集的DataSet
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">命令文本</param>
        public virtual System.Data.DataSet GetDataSet(System.Data.CommandType cmdType, String cmdText)
        {
            // A null parameter array skips the loop that adds parameters.
            return GetDataSet(cmdType, cmdText, null);
        }
        #endregion

        #region 自动对比dataTable与数据库数据结构进行新增、修改、删除处理
        /// <summary>
        /// 自动对比dataTable与数据库数据结构进行新增、修改、删除处理
        /// </summary>
        /// <param name="dataTable"></param>
        public virtual int UpdateDataTable(DataTable dataTable)
        {
            // Uses the table's own name as the source table for the backend's update.
            return this.UpdateDataTable(dataTable, dataTable.TableName);
        }
        /// <summary>
        /// 自动对比dataTable与数据库数据结构进行新增、修改、删除处理
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="srcTable"></param>
        /// <returns></returns>
        public virtual int UpdateDataTable(DataTable dataTable, String srcTable)
        {
            // The backend compares the table with the database and applies inserts, updates and
            // deletes. This method adds no transaction or connection handling.
            return m_DBBase.UpdateDataTable(dataTable, srcTable);
        }
        /// <summary>
        /// 根据指定Command对象更新一个指定表的序列
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <param name="insertCommand"></param>
        /// <param name="updateCommand"></param>
        /// <param name="deleteCommand"></param>
        /// <param name="dataTable"></param>
        public virtual int UpdateDataTable(DataTable dataTable,
                                            IDbCommand selectCommand,
                                            IDbCommand insertCommand,
                                            IDbCommand updateCommand,
                                            IDbCommand deleteCommand)
        {
            if (selectCommand == null)
            {
                // Only the select command is required. The insert, update and delete commands may
                // be null.
                throw new ArgumentNullException("selectCommand", "selectCommand不能为null");
            }

            // Each supplied command gets the current transaction, or null when none is active, so
            // all of the update work runs in whatever transaction is open.
            selectCommand.Transaction = this.m_DBBase.Transaction;

            if (insertCommand != null)
            {
                insertCommand.Transaction = this.m_DBBase.Transaction;
            }

            if (updateCommand != null)
            {
                updateCommand.Transaction = this.m_DBBase.Transaction;
            }

            if (deleteCommand != null)
            {
                deleteCommand.Transaction = this.m_DBBase.Transaction;
            }

            return (m_DBBase.UpdateDataTable(dataTable,
                                                selectCommand,
                                                insertCommand,
                                                updateCommand,
                                                deleteCommand));
        }
        #endregion

        #region 数据库执行(Select)-返回XML格式的DataReader(XmlReader)

        /// <summary>
        /// 返回XML格式DataReader
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public virtual System.Xml.XmlReader GetXmlReader(System.Data.IDbCommand cmd)
        {
            bool isSqlCmd = cmd is System.Data.SqlClient.SqlCommand;
            // Only SqlClient commands are accepted. Any other provider's command causes a plain
            // Exception before any connection work.
            if (!isSqlCmd)
            {
                throw new Exception("该方法只支持SQL Server 数据库");
            }

            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;
            try
            {
                this.OpenConn();
                if (m_DBBase.Transaction != null)
                {
                    cmd.Transaction = m_DBBase.Transaction;
                }
                // The cast assumes the backend is SqlDbDirect. If the backend is another type,
                // this throws InvalidCastException even though the command is a SqlCommand.
                System.Xml.XmlReader reader = ((SqlDbDirect)m_DBBase).GetXmlReader((System.Data.SqlClient.SqlCommand)cmd);
                // If the connection was already open on entry, the live reader is returned and
                // streams from the still-open connection.
                if (!exeCmd)
                {
                    return reader;
                }
                // The connection opened here is closed below, so the XML is read into memory first.
                using (reader)
                {
                    return new System.Xml.XPath.XPathDocument(reader).CreateNavigator().ReadSubtree();
                }
            }
            finally
            {
                // Runs after the in-memory copy has been built, so the returned reader no longer
                // needs the connection.
                if (exeCmd)
                {
                    this.CloseConn();
                }
            }
        }
        /// <summary>
        /// 返回XML格式DataReader
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual System.Xml.XmlReader GetXmlReader(System.Data.CommandType cmdType, String cmdText, params System.Data.IDbDataParameter[] dbParams)
        {
            using (IDbCommand cmd = this.CreateCmd(cmdText))
            {
                // Type and parameters are set on a temporary command before the command overload
                // applies the SQL Server check.
                cmd.CommandType = cmdType;
                if (dbParams != null)
                {
                    foreach (IDbDataParameter parameter in dbParams)
                    {
                        cmd.Parameters.Add(parameter);
                    }
                }
                System.Xml.XmlReader result = GetXmlReader(cmd);
                // Parameters are cleared so the caller's objects are released from this command
                // before it is disposed.
                cmd.Parameters.Clear();
                return (result);
            }
        }
        /// <summary>
        /// 返回XML格式DataReader
        /// </summary>
        /// <param name="selectText"></param>
        /// <returns></returns>
        public virtual System.Xml.XmlReader GetXmlReader(String selectText)
        {
            System.Xml.XmlReader result;

            // Here the check is on the backend type rather than the command type. Any other
            // backend throws the same plain Exception.
            if (m_DBBase is SqlDbDirect)
            {
                using (IDbCommand cmd = m_DBBase.CreateCommand(selectText)) { result = GetXmlReader(cmd); }
            }
            else
            {
                throw new Exception("该方法只支持SQL Server 数据库");
            }

            return result;
        }
        #endregion

        #region 获取表的主键(主键名称，表行中主键名称)，返回所有列--对应表的字段是大小写敏感
        /// <summary>
        /// 表的主键名称
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public virtual ArrayList GetPKColumnNames(String tableName)
        {
            // Primary key lookups need an open connection. It is opened only for this call and
            // closed again if it was Closed or Broken on entry.
            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;

            try
            {
                this.OpenConn();
                return m_DBBase.GetPKList(tableName);
            }
            finally
            {
                if (exeCmd) { this.CloseConn(); }
            }
        }

        /// <summary>
        /// 表的主键名称
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public virtual List<String> GetPKFields(String tableName)
        {
            // Same open-and-restore pattern as GetPKColumnNames, returning the backend's typed
            // list of fields.
            bool exeCmd = this.ConnState == ConnectionState.Closed || this.ConnState == ConnectionState.Broken;

            try
            {
                this.OpenConn();
                return m_DBBase.GetPKFields(tableName);
            }
            finally
            {
                if (exeCmd) { this.CloseConn(); }
            }
        }
        #endregion

        #region 数据库存储过程参数
        /// <summary>
        /// 获取数据库存储过程参数
        /// </summary>
        /// <param name="spName">存储过程名称</param>
        /// <param name="isSetCache">true:缓存获取，false:直接读DB中的存储过程</param>
        /// <returns></returns>
        public virtual IDbDataParameter[] GetSpParameter(String spName, bool isSetCache)
        {
            // This overload never includes the return-value parameter. The flag chooses between
            // the backend's cache and a fresh read.
            return m_DBBase.GetParamsSetCache(spName, false, isSetCache);
        }
        /// <summary>
        /// 获取数据库存储过程参数
        /// </summary>
        /// <param name="spName">存储过程名称</param>
        /// <param name="inCludeRetValue">true:包含返回值参数，false:不包含返回值参数</param>
        /// <param name="isSetCache">true:缓存获取，false:直接读DB中的存储过程</param>
        /// <returns></returns>
        public virtual IDbDataParameter[] GetSpParameter(String spName, bool inCludeRetValue, bool isSetCache)
        {
            // Both flags are passed through to the backend unchanged.
            return m_DBBase.GetParamsSetCache(spName, inCludeRetValue, isSetCache);
        }
        /// <summary>
        /// 获取数据库存储过程参数(默认不包含返回值类型参数)
        /// </summary>
        /// <param name="spName">存储过程名称</param>
        /// <returns></returns>
        public virtual IDbDataParameter[] GetSpParameter(String spName)
        {
            // Defaults to no return-value parameter and to reading through the cache.
            return m_DBBase.GetParamsSetCache(spName,false,true);
        }

        /// <summary>
        /// 获取调用数据库存储过程的参数,参数值为objEntity的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="spName">存储过程名称</param>
        /// <param name="isSetCache">true:缓存获取，false:直接读DB中的存储过程</param>
        /// <param name="objEntity">实体对象</param>
        /// <returns></returns>
        public virtual IDbDataParameter[] GetSpParamSetValue<T>(String spName, bool isSetCache, T objEntity)
            where T :class
        {
            // The parameters are fetched first, and then values from objEntity are written into
            // that same array by DBHelper.SetParamsByObj.
            IDbDataParameter[] dataParams = this.GetSpParameter(spName, isSetCache);
            DBHelper.SetParamsByObj<T>(objEntity, dataParams);
            return dataParams;
        }
        /// <summary>
        /// 获取调用数据库存储过程的参数,参数值为objEntity的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="spName">存储过程名称</param>
        /// <param name="inCludeRetValue">true:包含返回值参数，false:不包含返回值参数</param>
        /// <param name="isSetCache">true:缓存获取，false:直接读DB中的存储过程</param>
        /// <param name="objEntity">实体对象</param>
        /// <returns></returns>
        public virtual IDbDataParameter[] GetSpParamSetValue<T>(String spName, bool inCludeRetValue, bool isSetCache, T objEntity)
            where T : class
        {
            // Same two steps as above, with the return-value choice passed to GetSpParameter.
            IDbDataParameter[] dataParams = this.GetSpParameter(spName, inCludeRetValue, isSetCache);
            DBHelper.SetParamsByObj<T>(objEntity, dataParams);
            return dataParams;
        }
        /// <summary>
        /// 获取调用数据库存储过程的参数,参数值为objEntity的值(默认不包含返回值类型参数)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="spName">存储过程名称</param>
        /// <param name="objEntity">实体对象</param>
        /// <returns></returns>
        public virtual IDbDataParameter[] GetSpParamSetValue<T>(String spName, T objEntity)
            where T : class
        {
            // Uses the defaults of the single-argument GetSpParameter (no return value, cached)
            // before copying the entity's values in.
            IDbDataParameter[] dataParams = this.GetSpParameter(spName);
            DBHelper.SetParamsByObj<T>(objEntity, dataParams);
            return dataParams;
        }
        #endregion

        #endregion

        #endregion
    }
}
