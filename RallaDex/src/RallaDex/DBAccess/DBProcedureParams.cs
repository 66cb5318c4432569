using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Reflection;
using RallaDex.Dynamic;
using System.Data.OleDb;
using System.Data.OracleClient;
using RallaDex.DBAccess.MySqlDBAccess;
using MySql.Data.MySqlClient;
using RallaDex.Xml;

namespace RallaDex.DBAccess {
    public static class DBProcedureParams {
        /// <summary>
        /// Caching is switched on or off by application settings. When the setting is missing or
        /// does not parse, TryParse leaves the flag false, so the default of true set on the field
        /// applies only until this constructor runs.
        /// </summary>
        static DBProcedureParams() {
            string setCache = Common.Global.AppGlobalSettings.Get(Contans.RallaDexConfigAppCache_OnOff);
            bool.TryParse(setCache, out ParamCacheEnabled);
        }
        /// <summary>
        /// 外部数据提供程序类程序集路径
        /// 使用外部数据提供程序必须实现OracleCommandBuilder的DeriveParameters静态方法，用于将存储过程所需参数（Derive）至IDbCommand的属性中
        /// </summary>
        public static string ExtDBAssembly = "";
        /// <summary>
        /// 外部数据提供程序类名
        /// 使用外部数据提供程序必须实现OracleCommandBuilder的DeriveParameters静态方法，用于将存储过程所需参数（Derive）至IDbCommand的属性中
        /// </summary>
        public static string ExtCommandBuilder = "";

        internal static bool ParamCacheEnabled = true;
        internal static IDbDataParameter[] DeriveParameters(IDbConnection connection, string spName, bool includeReturnValueParameter) {
            if (connection == null) throw new ArgumentNullException("connection");
            // Whitespace-only names are rejected here. The cache path rejects only null or empty
            // names and lets such a name through to this check.
            if (spName == null || spName.Trim().Length == 0) throw new ArgumentNullException("_storedProc");

            IDbCommand cmd = null;
            // Deriving runs on a clone of the connection, opened here and closed in the finally
            // block, so the caller's connection keeps its own state and is never opened or closed
            // by this method.
            using (IDbConnection cn = ((ICloneable)connection).Clone() as IDbConnection) {
                if (cn == null) throw new ArgumentNullException("cn", "连接不可为空");
                cmd = cn.CreateCommand();
                cmd.CommandText = spName;
                cmd.CommandType = CommandType.StoredProcedure;
                try {
                    cn.Open();
                    if (connection is SqlConnection) {
                        SqlCommandBuilder.DeriveParameters((SqlCommand)cmd);
                    }
                    else if (connection is OleDbConnection) {
                        OleDbCommandBuilder.DeriveParameters((OleDbCommand)cmd);
                    }
                    else if (connection is OracleConnection) {
                        OracleCommandBuilder.DeriveParameters((OracleCommand)cmd);
                    }
                    else if (connection is MySqlConnection) {
                        MySqlCommandBuilder.DeriveParameters((MySqlCommand)cmd);
                    } else if (!string.IsNullOrEmpty(ExtDBAssembly)) {
                        if (!string.IsNullOrEmpty(ExtCommandBuilder)) {
                            // The plug-in assembly is loaded into a separate application domain,
                            // which is unloaded when this block ends.
                            using (var app = new DynamicAppDomain(ScriptQuery.AppRootDir, "BeetleX.BZFramework.Extensions.Dynamic", "BXDynamic")) {
                                app.LoadRemoteAssessAssembly();
                                app.Load(ExtDBAssembly);
                                app.InvokeMethod(ExtCommandBuilder, "DeriveParameters", BindingFlags.InvokeMethod | BindingFlags.Static
                                | BindingFlags.Public, cmd);
                            }

                        } else {
                            // An assembly path with no builder class name is rejected, because the
                            // method cannot be found without the class.
                            throw new ArgumentException("使用外部数据提供程序，存在多个数据服务的情况下，需要指定一个构建参数的类", "ExtCommandBuilder");
                        }
                    }
                    else {
                        throw new ArgumentException("此数据库类型目前不支持.", "connection");
                    }
                } finally {
                    cn.Close();
                }
            }
            // The command outlives the cloned connection; only its derived parameter collection is
            // read after the connection is disposed.
            return CopyParameters(connection, cmd, includeReturnValueParameter);
        }

        public static IDbDataParameter[] CopyParameters(IDbConnection connection, IDbCommand cmd, bool includeReturnValueParameter) {
            if (!includeReturnValueParameter && connection is SqlConnection) {
                // Derived SQL Server parameters put the return-value parameter first, so dropping
                // index 0 removes only that one. Other providers keep every derived parameter even
                // when the flag is false.
                cmd.Parameters.RemoveAt(0);
            }
            IDbDataParameter[] discoveredParameters = new IDbDataParameter[cmd.Parameters.Count];
            cmd.Parameters.CopyTo(discoveredParameters, 0);

            // Init the parameters with a DBNull value
            foreach (IDbDataParameter discoveredParameter in discoveredParameters) {
                // Every copied parameter starts as DBNull, so a parameter the caller never sets is
                // sent as a database null rather than a stale value.
                discoveredParameter.Value = DBNull.Value;
            }
            return discoveredParameters;
        }

        /// <summary>
        /// Each parameter has to implement ICloneable, otherwise the cast throws. The array length
        /// matches the input, and an empty array yields an empty array.
        /// </summary>
        public static IDbDataParameter[] CloneParameters(IDbDataParameter[] originalParameters) {
            IDbDataParameter[] clonedParameters = new IDbDataParameter[originalParameters.Length];
            for (int i = 0, j = originalParameters.Length; i < j; i++) {
                clonedParameters[i] = (IDbDataParameter)((ICloneable)originalParameters[i]).Clone();
            }

            return clonedParameters;
        }
        /// <summary>
        /// Get the dataparameters of the stored procedure
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <param name="spName">The name of the stored procedure</param>
        /// <returns>The dataparameters of the stored procedure</returns>
        public static IDbDataParameter[] GetSpParameter(IDbConnection connection, string spName) {
            return GetSpParameter(connection, spName, false, true);
        }

        /// <summary>
        /// Get the dataparameters of the stored procedure
        /// </summary>
        /// <param name="spName">The name of the stored procedure</param>
        /// <returns>The dataparameters of the stored procedure</returns>
        public static IDbDataParameter[] GetSpParameter(string spName) {
            return GetSpParameter(spName, false, true);
        }

        /// <summary>
        /// Get the dataparameters of the stored procedure
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <param name="spName">The name of the stored procedure</param>
        /// <param name="includeReturnValueParameter">Whether including the return value parameter.</param>
        /// <param name="setCache">Whether save the parameters to cache.</param>
        /// <returns>The dataparameters of the stored procedure</returns>
        public static IDbDataParameter[] GetSpParameter(IDbConnection connection, string spName, bool includeReturnValueParameter, bool setCache) {
            return GetSpParameterFromBuffer(connection, spName, includeReturnValueParameter, setCache);
        }

        /// <summary>
        /// Get the dataparameters of the stored procedure
        /// </summary>
        /// <param name="spName">The name of the stored procedure</param>
        /// <param name="includeReturnValueParameter">Whether including the return value parameter.</param>
        /// <param name="setCache">Whether save the parameters to cache.</param>
        /// <returns>The dataparameters of the stored procedure</returns>
        public static IDbDataParameter[] GetSpParameter(string spName, bool includeReturnValueParameter, bool setCache) {
            // The connection exists only for this call and is disposed once the parameters have
            // been cloned, so the returned array does not depend on it.
            using (DBConnect conn = new DBConnect()) {
                // A DBConnect that did not obtain a connection fails here with a clear message
                // instead of a null-argument error further down.
                if (conn.DbConnection == null) throw new Exception("请启动DB连接后,再进行此操作");
                return GetSpParameterFromBuffer(conn.DbConnection, spName, includeReturnValueParameter, setCache);
            }
        }

        /// <summary>
        /// Get the dataparameters of the stored procedure
        /// </summary>
        /// <param name="spName">The name of the stored procedure</param>
        /// <param name="includeReturnValueParameter">Whether including the return value parameter.</param>
        /// <returns>The dataparameters of the stored procedure</returns>
        public static IDbDataParameter[] GetSpParameter(string spName, bool includeReturnValueParameter) {
            return GetSpParameter(spName, includeReturnValueParameter, true);
        }

        private static IDbDataParameter[] GetSpParameterFromBuffer(IDbConnection connection, string spName, bool includeReturnValueParameter, bool setCache) {
            if (connection == null) throw new ArgumentNullException("connection");
            if (spName == null || spName.Length == 0)
                throw new ArgumentNullException("_storedProc");

            // The cache key differs by the return-value flag, so lists with and without the return
            // parameter never share an entry. Without the flag, ExtDBAssembly is appended instead,
            // so changing the plug-in assembly path leads to a fresh derivation under a new key.
            string hashKey = spName + (includeReturnValueParameter ? ":include ReturnValue Parameter" : ExtDBAssembly);
            IDbDataParameter[] cachedParameters = null;

            if (setCache == true) {
                IDictionary dictParam = ScriptQuery.AllCachedParameters;
                cachedParameters = dictParam[hashKey] as IDbDataParameter[];
            }

            if (cachedParameters == null) {
                IDbDataParameter[] spParameters = DeriveParameters(connection, spName, includeReturnValueParameter);
                // A lookup happens whenever setCache is true, but a new entry is stored only when
                // configuration also enables caching. With caching disabled, every call derives
                // again from the database.
                if (setCache && ParamCacheEnabled) {
                    ScriptQuery.AllCachedParameters[hashKey] = spParameters;
                }

                cachedParameters = spParameters;
            }

            // Callers always get clones, never the cached array, so setting values on the result
            // cannot change what the next caller receives.
            return CloneParameters(cachedParameters);
        }

        /// <summary>
        /// Get the dataparameters of the stored procedure
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <param name="spName">The name of the stored procedure</param>
        /// <param name="includeReturnValueParameter">Whether including the return value parameter.</param>
        /// <param name="objEntity">The object store data</param>
        /// <returns>The dataparameters of the stored procedure</returns>
        public static IDbDataParameter[] GetSpParamSetValue<T>(IDbConnection connection, string spName, bool includeReturnValueParameter, T objEntity) where T : class {
            return GetSpParamSetValue<T>(connection, spName, includeReturnValueParameter, true, objEntity);
        }

        /// <summary>
        /// Get the dataparameters of the stored procedure
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <param name="spName">The name of the stored procedure</param>
        /// <param name="objEntity">The object store data</param>
        /// <returns>The dataparameters of the stored procedure</returns>
        public static IDbDataParameter[] GetSpParamSetValue<T>(IDbConnection connection, string spName, T objEntity) where T : class {
            return GetSpParamSetValue<T>(connection, spName, false, objEntity);
        }

        public static IDbDataParameter[] GetSpParamSetValue<T>(IDbConnection connection, string spName, bool includeReturnValueParameter, bool setParamCache, T objEntity) where T : class {
            IDbDataParameter[] commandParameters = GetSpParameter(connection, spName, includeReturnValueParameter, setParamCache);
            // Values are filled only into the fresh clones, so the cached parameter list never
            // holds entity data.
            DBHelper.SetParamsByObj<T>(objEntity, commandParameters);
            return commandParameters;
        }

        public static IDbDataParameter[] GetSpParamSetValue<T>(string spName, bool includeReturnValueParameter, bool setParamCache, T objEntity) where T : class {
            IDbDataParameter[] commandParameters = GetSpParameter(spName, includeReturnValueParameter, setParamCache);
            DBHelper.SetParamsByObj<T>(objEntity, commandParameters);
            return commandParameters;
        }

        public static IDbDataParameter[] GetSpParamSetValue<T>(string spName, bool includeReturnValueParameter, T objEntity) where T : class {
            return GetSpParamSetValue<T>(spName, includeReturnValueParameter, true, objEntity);
        }

        public static IDbDataParameter[] GetSpParamSetValue<T>(string spName, T objEntity) where T : class {
            return GetSpParamSetValue<T>(spName, false, true, objEntity);
        }
    }
}
