/*
 * Creates data-access objects in two ways. GetDataManager resolves an IDataAccess implementation
 * from the "DataManager" configuration value: the first time, it loads the named type from the
 * named assembly and caches that instance under "DataAccessCache". GetDBConnection turns a
 * DBTypeEnum and a connection string into a new provider-specific DBAccessBase wrapper. The cached
 * instance serves only as a type template, and each call to GetDataManager returns a fresh
 * instance of that type. The lock and the shared strDALName field guard the first load, so callers
 * that miss the cache together do not each load and cache the provider.
 */
using System;
using System.Reflection;

using RallaDex.Cache;
using RallaDex.DBAccess.AdoAccess;
using RallaDex.DBAccess.DataBase;
using RallaDex.DBAccess.MySqlDBAccess;
using RallaDex.DBAccess.OracleDBAccess;
using RallaDex.DBAccess.OleDBAccess;
using RallaDex.DBAccess.SQLiteDBAccess;
using RallaDex.DBAccess.SqlDBAccess;
using RallaDex.Logger;

using System.Runtime.CompilerServices;

namespace RallaDex.DBAccess
{
    /// <summary>
    /// DBFactory
    /// </summary>
    public static class DBFactory
    {
        static DBFactory()
        {
        }

        #region IDataAccess

        /// <summary>
        /// Holds the last provider string read under the lock; it stays empty until GetDataManager
        /// first misses the cache.
        /// </summary>
        private static string strDALName = "";
        /// <summary>
        /// Lock object for the first-time provider load in GetDataManager.
        /// </summary>
        private static readonly object objSync = new object();

        /// <summary>
        /// 获取数据工作接口
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDataAccess GetDataManager()
        {
            object obj = DataCache.GetCacheObj("DataAccessCache");
            if (obj == null)
            {
                lock (objSync)
                {
                    // Checked again under the lock so that a thread which waited here reuses the
                    // instance another thread has just cached, instead of loading the assembly
                    // again.
                    obj = DataCache.GetCacheObj("DataAccessCache");
                    if (obj == null)
                    {
                        strDALName = ConnStringCodec.ConfigValueTransform.GetValue("DataManager");
                        if (string.IsNullOrEmpty(strDALName))
                        {
                            strDALName = ConnStringCodec.ConfigValueTransform.GetValue("DataManager");
                            // With no provider configured, a plain DataAccess is returned and
                            // nothing is cached, so the lock and the configuration read are
                            // repeated on every call.
                            if (string.IsNullOrEmpty(strDALName))
                                return (IDataAccess)System.Activator.CreateInstance(typeof(DataAccess));
                        }
                        // The expected format is "TypeName, AssemblyName": exactly two non-empty
                        // comma-separated parts, with the type first. For example,
                        // "My.Dal.SqlAccess, My.Dal" loads assembly My.Dal and creates
                        // My.Dal.SqlAccess. A value with extra comma-separated parts is rejected.
                        string[] DALArray = strDALName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (DALArray.Length != 2)
                        {
                            throw new Exception("自定义数据访问提供者(Data Access Provider)配置不正确！");
                        }
                        Assembly AssemblyObj = Assembly.Load(DALArray[1].Trim());
                        if (AssemblyObj == null)
                        {
                            throw new Exception(DALArray[1] + "自定义数据访问提供者(Data Access Provider)配置不正确！");
                        }
                        // The type name is looked up case-insensitively, and the type needs a
                        // public parameterless constructor.
                        obj = AssemblyObj.CreateInstance(DALArray[0].Trim(), true);
                        if (obj == null)
                        {
                            throw new Exception(DALArray[0] + "自定义数据访问提供者(Data Access Provider)配置不正确！");
                        }
                        DataCache.SetCacheObj("DataAccessCache", obj);
                        #region MyRegion

                        if (Log.CurrentPosition != 0)
                            Log.Debug("创建实例成功" + strDALName + "");
                        #endregion
                    }
                }
            }
            #region MyRegion
            // A new instance of the cached object's type is created on every call, so callers
            // never share one IDataAccess object; this also needs a public parameterless
            // constructor.
            return (IDataAccess)System.Activator.CreateInstance(obj.GetType());
            #endregion
        }

        /// <summary>
        /// 数据库连接
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DBAccessBase GetDBConnection(DBTypeEnum dbEnum, string connString)
        {
            // Unrecognised enum values return null, so callers must check the result.
            switch (dbEnum)
            {
                case DBTypeEnum.SQL: return GetSqlConnection(connString);
                case DBTypeEnum.ADO: return GetAdoConnection(connString);
                case DBTypeEnum.OleDb: return GetOleDbConnection(connString);
                case DBTypeEnum.Oracle: return GetOracleConnection(connString);
                case DBTypeEnum.MySql: return GetMySqlConnection(connString);
                case DBTypeEnum.SQLite: return GetSQLiteConnection(connString);
                default: return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DBAccessBase GetSQLiteConnection(string connString)
        {
            return new SQLiteDbDirect(connString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MySqlDbDirect GetMySqlConnection(string connString)
        {
            return new MySqlDbDirect(connString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OracleDbDirect GetOracleConnection(string connString)
        {
            return new OracleDbDirect(connString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SqlDbDirect GetSqlConnection(string connString)
        {
            return new SqlDbDirect(connString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdoDbDirect GetAdoConnection(string connString)
        {
            return new AdoDbDirect(connString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OleDbDirect GetOleDbConnection(string connString)
        {
            return new OleDbDirect(connString);
        }
        #endregion
    }
}
