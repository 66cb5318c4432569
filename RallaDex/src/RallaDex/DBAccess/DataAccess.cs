/*
 * Provides table-level data access: each query method builds its statement on one shared, lazily
 * created ScriptQuery (Script) bound to a lazily created DBConnect, runs it, and turns the result
 * into entities, DataTables, rows or converted scalars. Entity methods point Script at the
 * entity's table with From(table) or by switching Script.TableName, and switching is undone in a
 * finally block. Relation methods either name a table explicitly or build a separate ScriptQuery
 * over the same connection. Every write raises a Before event whose handler can cancel it, then an
 * After event carrying the outcome. Inserts on auto-increment entities read the new key back in a
 * way chosen by database type and store it on the entity, starting and ending their own
 * transaction only when none is active. Connection lifetime is governed by KeepConnection and
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using RallaDex.Common;
using RallaDex.Entity;
using RallaDex.Handle;
using RallaDex.Mapper;

namespace RallaDex.DBAccess
{
    /// <summary>
    /// DataAccess对象类，实现IDataAccess接口
    /// </summary>
    public class DataAccess : IDataAccess, IDisposable, ICloneable
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataAccess()
        {
        }

        /// <summary>
        /// Default table of this instance. It starts empty when the parameterless constructor is
        /// used. Script is created with this value, and entity inserts and updates reset
        /// Script.TableName back to it when they finish.
        /// </summary>
        private string _tableName = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">数据表名</param>
        public DataAccess(string tableName)
        {
            // Assigned straight to the field, so the empty-name check in the TableName setter does
            // not run here. No script exists yet at construction, so there is nothing to
            // propagate.
            _tableName = tableName;
        }

        /// <summary>
        /// 获取或设置数据库表名
        /// </summary>
        public virtual string TableName
        {
            get { return _tableName; }
            set
            {
                // A null or empty name is rejected with a plain Exception. Once a name is set, it
                // can therefore never be cleared back to the empty default through this property.
                if (string.IsNullOrEmpty(value))
                {
                    throw new Exception("表名设置不能为空!");
                }
                // The comparison ignores case. Setting "ORDERS" when the current name is "Orders"
                // returns here, so the stored casing stays "Orders" and the script is left alone.
                if (value.Equals(_tableName, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                _tableName = value;
                // The name is pushed only into a script that already exists. If Script has not
                // been created yet, its getter reads TableName when it builds the ScriptQuery, so
                // both paths end with the same table.
                if (scriptQuery != null)
                {
                    scriptQuery.TableName = _tableName;
                }
            }
        }

        /// <summary>
        /// Read once from the connection configuration by the static constructor and shared by
        /// every instance. The insert methods compare it when choosing how to read back an
        /// auto-increment key.
        /// </summary>
        private static readonly string ReturnIdentityType;

        /// <summary>
        /// Runs once, before the first use of the class, so changing the configuration afterwards
        /// has no effect on this value for the life of the process.
        /// </summary>
        static DataAccess()
        {
            ReturnIdentityType = DbConnectionConfig.DbConnectionString.ReturnIdentityType;
            // Null, empty, the exact string "0" and "ext" in any casing are all normalised to "1".
            // Traced: "EXT" lowers to "ext" and becomes "1"; "0" becomes "1"; "2" is kept as "2".
            if (string.IsNullOrEmpty(ReturnIdentityType) || ReturnIdentityType == "0" || ReturnIdentityType.ToLower() == "ext")
            {
                ReturnIdentityType = "1";
            }
        }


        #region "保持数据库连接"

        /// <summary>
        /// 获取或设置是否保持数据库连接，不自动关闭或释放连接（如不标准的使用本类请设置该参数，操作完后。必须设置为false，并调用本类的Dispose()方法）
        /// <para>请特别注意：如果您使用using(DataAccess da=new DataAccess())来处理时，不要对本属性进行设置，无须设置，由using的DataAccess的Dispose()方法自动处理</para>
        /// <para>如果是属性调用（如：da.Property）处理本数据层时，请使用自己设计的Dispose()方法</para>
        /// </summary>
        public bool KeepConnection
        {
            set
            {
                // The flag is stored first, so the DBCon getter sees it when it later creates a
                // connection.
                keepConn = value;
                // Turning the flag on opens an existing connection at once. If none exists yet,
                // the DBCon getter opens it when creating it. Turning the flag off closes nothing;
                // the connection stays as it is until Dispose or a new DBCon assignment.
                if (keepConn && con != null)
                {
                    con.OpenConn();
                }
            }
            get
            {
                return keepConn;
            }
        }

        #endregion

        #region "保持数据库连接对象"

        /// <summary>
        /// 获取或设置数据库连接
        /// </summary>
        public virtual DBConnect DBCon
        {
            set
            {
                // The previous connection is disposed before it is replaced. A connection assigned
                // here therefore belongs to this instance from then on: it is disposed by the next
                // assignment or by Dispose.
                if (con != null)
                {
                    con.Dispose();
                }
                con = value;
                // Keeps an already created script on the same connection as this object. Otherwise
                // queries built through Script would keep running on the disposed connection.
                if (scriptQuery != null)
                {
                    scriptQuery.DBConnect = value;
                }
            }
            get
            {
                // Created on first access, so any method that touches DBCon (including BeginTrans
                // and Script) brings a connection into existence. It is opened immediately only
                // when KeepConnection is on.
                if (con == null)
                {
                    con = new DBConnect();
                    if (keepConn)
                    {
                        con.OpenConn();
                    }
                }
                return con;
            }
        }

        #endregion

        #region "数据访问类与脚本类的访问和公开属性"

        /// <summary>
        /// 获取脚本查询类
        /// </summary>
        public virtual ScriptQuery Script
        {
            get
            {
                // The script is created once and reused by every method that goes through Script.
                // It captures DBCon, which forces connection creation, and the current TableName.
                // Queries issued through Script therefore run one after another on the same
                // builder, and each one starts again from Select, Insert, Update or Delete.
                if (scriptQuery == null)
                {
                    scriptQuery = new ScriptQuery(DBCon, TableName);
                }
                return scriptQuery;
            }
        }

        /// <summary>
        /// 获取或设置数据库映射
        /// </summary>
        public virtual DataMapper Mapper { get; set; }

        #endregion

        /// <summary>
        /// 开始事务
        /// </summary>
        public virtual void BeginTrans()
        {
            // Starts a transaction on the shared connection. The insert path without a
            // database-specific key read-back and Update(DataTable) see DBCon.Transaction as
            // active afterwards. They then neither commit nor roll back themselves, leaving both
            // to CommitTrans or RollBackTrans called here by the caller.
            DBCon.BeginTrans();
        }

        /// <summary>
        /// 开始事务
        /// </summary>
        /// <param name="isolationLevel">事务级别</param>
        public void BeginTrans(System.Data.IsolationLevel isolationLevel)
        {
            // Same as BeginTrans, with the isolation level passed through to the connection.
            DBCon.BeginTrans(isolationLevel);
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public virtual void CommitTrans()
        {
            // Commits the transaction opened through BeginTrans. Writes done in between by methods
            // that found this transaction active are committed together here.
            DBCon.CommitTrans();
        }


        /// <summary>
        /// 回滚事务
        /// </summary>
        public virtual void RollBackTrans()
        {
            // Rolls back the transaction opened through BeginTrans, including writes from methods
            // that joined it instead of starting their own.
            DBCon.RollBackTrans();
        }

        #region "自定义事件和方法处理"

        /// <summary>
        /// 插入数据前事件，insert语句执行前触发
        /// </summary>
        public event InsertHandle BeforeInsert;
        /// <summary>
        /// 插入数据后事件，insert语句执行后触发
        /// </summary>
        public event InsertHandle AfterInsert;
        /// <summary>
        /// 更新数据前事件，update语句执行前触发
        /// </summary>
        public event UpdateHandle BeforeUpdate;
        /// <summary>
        /// 更新数据后事件，update语句执行后触发
        /// </summary>
        public event UpdateHandle AfterUpdate;
        /// <summary>
        /// 删除数据前事件，delete语句执行前触发
        /// </summary>
        public event DeleteHandle BeforeDelete;
        /// <summary>
        /// 删除数据后事件，delete语句执行后触发
        /// </summary>
        public event DeleteHandle AfterDelete;

        /// <summary>
        /// 插入数据前触发事件处理方法
        /// </summary>
        /// <param name="insertHandleArg">插入处理事件参数类</param>
        protected virtual void OnBeforeInsert(InsertHandleArg insertHandleArg)
        {
            // Invoked with the argument object that the write methods read back afterwards. A
            // handler can set Cancel to skip execution, IsFail to choose the reported result, and,
            // for auto-increment inserts, AutoIncrementValue to supply a key. Overriding this
            // method changes that contract for every insert path.
            if (BeforeInsert != null)
            {
                BeforeInsert(this, insertHandleArg);
            }
        }

        /// <summary>
        /// 插入数据后触发事件处理方法
        /// </summary>
        /// <param name="insertHandleArg">插入处理事件参数类</param>
        protected virtual void OnAfterInsert(InsertHandleArg insertHandleArg)
        {
            if (AfterInsert != null)
            {
                // Raised after execution, or after a key was obtained. IsFail and, for
                // auto-increment inserts, AutoIncrementValue are already filled in when handlers
                // run.
                AfterInsert(this, insertHandleArg);
            }
        }

        /// <summary>
        /// 更新数据前触发事件处理方法
        /// </summary>
        /// <param name="updateHandleArg">更新处理事件参数类</param>
        protected virtual void OnBeforeUpdate(UpdateHandleArg updateHandleArg)
        {
            if (BeforeUpdate != null)
            {
                // Handlers receive the built UPDATE text and, depending on the overload, the
                // entity, a DataTable or null. Setting Cancel stops execution; setting IsFail as
                // well makes the caller return false.
                BeforeUpdate(this, updateHandleArg);
            }
        }
        /// <summary>
        /// 更新数据后触发事件处理方法
        /// </summary>
        /// <param name="updateHandleArg">更新处理事件参数类</param>
        protected virtual void OnAfterUpdate(UpdateHandleArg updateHandleArg)
        {
            if (AfterUpdate != null)
            {
                // Raised only on paths that executed. IsFail reflects the result of
                // ExecuteNonQuery, or a zero row count for the DataTable update.
                AfterUpdate(this, updateHandleArg);
            }
        }

        /// <summary>
        /// 删除数据前触发事件处理方法
        /// </summary>
        /// <param name="deleteHandleArg">删除处理事件参数类</param>
        protected virtual void OnBeforeDelete(DeleteHandleArg deleteHandleArg)
        {
            if (BeforeDelete != null)
            {
                // Handlers receive the built DELETE text and a null entity. Cancel skips the
                // statement; the caller then returns the inverse of IsFail.
                BeforeDelete(this, deleteHandleArg);
            }
        }

        /// <summary>
        /// 删除数据后触发事件处理方法
        /// </summary>
        /// <param name="deleteHandleArg">删除处理事件参数类</param>
        protected virtual void OnAfterDelete(DeleteHandleArg deleteHandleArg)
        {
            if (AfterDelete != null)
            {
                // Raised after ExecuteNonQuery with IsFail set to the opposite of its result.
                AfterDelete(this, deleteHandleArg);
            }
        }
        #endregion


        /// <summary>
        /// 获取单个实体对象
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldNames">条件字段名数组</param>
        /// <param name="fieldValues">条件字段值数组</param>
        /// <returns>实体对象</returns>
        public virtual TEntity GetSingle<TEntity>(string[] fieldNames, object[] fieldValues) where TEntity : EntityBase, new()
        {
            // The new instance serves twice: it supplies the table name for From and it is the
            // object filled from the row. Script.TableName itself is not changed.
            TEntity objEntityBase = new TEntity();
            DataTable dt = Script.Select().ALL().From(objEntityBase.TableName).Where(fieldNames, fieldValues).GetDataTable();
            // Only the first row is copied into the entity, so when several rows match, which one
            // is returned depends on the database's row order.
            if (dt.Rows.Count > 0)
            {
                DBHelper.SetEntityByRow(objEntityBase, dt.Rows[0]);
                return objEntityBase;
            }
            // No match yields null, since TEntity is a reference type derived from EntityBase.
            return default(TEntity);
        }

        /// <summary>
        /// 获取单个实体对象
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <returns>实体对象</returns>
        public virtual TEntity GetSingle<TEntity>(string fieldName, object fieldValue) where TEntity : EntityBase, new()
        {
            // Wraps the single condition into one-element arrays and reuses the array overload, so
            // both overloads build the same WHERE shape.
            return GetSingle<TEntity>(new[] { fieldName }, new[] { fieldValue });
        }

        /// <summary>
        /// 获取指定条件Entity对象，依据指定对象主键构造
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="ids">条件值数组，依次按实体类TEntity.PrimaryKeyFields顺序对应</param>
        /// <returns>指定条件实体类TEntity对象</returns>
        public virtual TEntity GetSingle<TEntity>(object[] ids) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();

            // An entity without primary key fields has nothing to match the ids against, so the
            // call fails before any SQL is built.
            if (objEntityBase.PrimaryKeyFields.Length == 0)
            {
                throw new ArgumentException("TEntity没有主键!", "objEntityBase.PrimaryKeyFields");
            }

            // The ids are paired with PrimaryKeyFields by position. With PrimaryKeyFields
            // {"OrderId","LineNo"}, ids {1001, 3} mean OrderId = 1001 and LineNo = 3; passing them
            // in the other order searches for different values.
            DataTable dt = Script.Select().ALL().From(objEntityBase.TableName).Where(objEntityBase.PrimaryKeyFields, ids).GetDataTable();
            if (dt.Rows.Count > 0)
            {
                DBHelper.SetEntityByRow(objEntityBase, dt.Rows[0]);
            }
            else
            {
                // No matching row yields null rather than the empty instance created above.
                objEntityBase = default(TEntity);
            }
            return objEntityBase;
        }

        /// <summary>
        /// 获取单个实体对象
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>满足条件的实体类TEntity对象</returns>
        public virtual TEntity GetSingle<TEntity>(string[] fieldName, object[] fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // ORDER BY is added before reading, and only row 0 is used, so the sort field and
            // direction decide which of several matching rows comes back.
            DataTable dt = Script.Select().ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();

            if (dt.Rows.Count > 0)
            {
                DBHelper.SetEntityByRow(objEntityBase, dt.Rows[0]);
                return objEntityBase;
            }
            return default(TEntity);
        }

        /// <summary>
        /// 获取单个实体对象
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <returns>实体对象</returns>
        public virtual TEntity GetSingle<TEntity>(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Single-field form of the sorted lookup; as above, the first row after sorting is the
            // one returned.
            DataTable dt = Script.Select().ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();

            if (dt.Rows.Count > 0)
            {
                DBHelper.SetEntityByRow(objEntityBase, dt.Rows[0]);
                return objEntityBase;
            }
            return default(TEntity);
        }

        /// <summary>
        /// 获取实体对象
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">比较方式</param>
        /// <returns>满足条件的实体类TEntity对象</returns>
        public virtual TEntity GetSingle<TEntity>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Same lookup, with the comparison operator taken from compareEnum instead of
            // equality. Without a sort the first row is whatever order the database returns.
            DataTable dt = Script.Select().ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue, compareEnum).GetDataTable();

            if (dt.Rows.Count > 0)
            {
                DBHelper.SetEntityByRow(objEntityBase, dt.Rows[0]);
                return objEntityBase;
            }
            return default(TEntity);
        }

        /// <summary>
        /// 获取单个实体对象
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">比较方式</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>满足条件的实体类TEntity对象</returns>
        public virtual TEntity GetSingle<TEntity>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Combines the chosen comparison with an ORDER BY, so for a comparison matching many
            // rows the sort decides the single result.
            DataTable dt = Script.Select().ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue, compareEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();

            if (dt.Rows.Count > 0)
            {
                DBHelper.SetEntityByRow(objEntityBase, dt.Rows[0]);
                return objEntityBase;
            }
            return default(TEntity);
        }

        /// <summary>
        /// 获取tableName表TOPCount条实体记录对象List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="recordCount">取出的记录数</param>
        /// <param name="fieldName">表条件字段名</param>
        /// <param name="fieldValue">表条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetTopList<TEntity>(int recordCount, string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            // Delegates with CompareEnum.Equal, so this is the equality form of the top-N query.
            return GetTopList<TEntity>(recordCount, fieldName, fieldValue, ScriptQuery.CompareEnum.Equal, sortFieldName, sortEnum);
        }

        /// <summary>
        /// 获取tableName表TOPCount条实体记录对象List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="recordCount">取出的记录数</param>
        /// <param name="fieldName">表条件字段名</param>
        /// <param name="fieldValue">表条件字段值</param>
        /// <param name="compareEnum">比较方式</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetTopList<TEntity>(int recordCount, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // SelectTop limits the row count in the statement itself. The list is produced by
            // Script.GetList rather than DBHelper, so the rows never pass through a DataTable
            // here.
            return Script.SelectTop(recordCount).ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue, compareEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetList<TEntity>();
        }

        /// <summary>
        /// 获取tableName表TOPCount条实体记录对象List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="recordCount">取出的记录数</param>
        /// <param name="fieldNames">表条件字段名数组</param>
        /// <param name="fieldValues">表条件字段值数组</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetTopList<TEntity>(int recordCount, string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Multi-field equality form of the top-N query; names and values are paired by
            // position.
            return Script.SelectTop(recordCount).ALL().From(objEntityBase.TableName).Where(fieldNames, fieldValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetList<TEntity>();
        }
        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <param name="selectFieldNames">选择返回的字段名集合</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string sortFieldName, ScriptQuery.SortEnum sortEnum, string[] selectFieldNames) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();

            // Select(selectFieldNames) replaces ALL, so only the listed columns are requested and
            // only those reach DBHelper.GetEntityList. There is no WHERE clause; every row of the
            // entity's table is read in sorted order.
            return DBHelper.GetEntityList<TEntity>(Script.Select().Select(selectFieldNames).From(objEntityBase.TableName).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable());
        }

        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compareEnum">比较方式</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <param name="selectFieldNames">选择返回的字段名集合</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum, string[] selectFieldNames) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Projection, filter and sort in one statement. The filter uses the given comparison
            // and the result holds only the listed columns.
            return DBHelper.GetEntityList<TEntity>(Script.Select().Select(selectFieldNames).From(objEntityBase.TableName).Where(conditionFieldName, conditionFieldValue, compareEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable());
        }

        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string fieldName, object fieldValue) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Equality filter on one field, no sort; list order is the database's.
            return DBHelper.GetEntityList<TEntity>(Script.Select().ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue).GetDataTable());
        }

        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Equality filter on one field followed by an ORDER BY, so the list comes back sorted.
            return DBHelper.GetEntityList<TEntity>(Script.Select().ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable());
        }

        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Single-field filter with the chosen comparison and no sort.
            return DBHelper.GetEntityList<TEntity>(Script.Select().ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue, compareEnum).GetDataTable());
        }

        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Single-field filter with the chosen comparison and an ORDER BY.
            return DBHelper.GetEntityList<TEntity>(Script.Select().ALL().From(objEntityBase.TableName).Where(fieldName, fieldValue, compareEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable());
        }

        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldNames">过滤条件字段名数组</param>
        /// <param name="fieldValues">过滤条件字段对应的值数组</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Names and values are paired by position; the sort applies to all matched rows before
            // conversion.
            DataTable dt = Script.Select().ALL().From(objEntityBase.TableName).Where(fieldNames, fieldValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
            return DBHelper.GetEntityList<TEntity>(dt);
        }


        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>满足条件的实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // No filter: every row of the entity's table, sorted.
            return DBHelper.GetEntityList<TEntity>(Script.Select().ALL().From(objEntityBase.TableName).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable());
        }

        /// <summary>
        /// 获取tableName表所有实体记录对象List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <returns>实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>() where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // No filter and no sort: the whole table is read into memory and converted row by row,
            // so cost grows with table size.
            return DBHelper.GetEntityList<TEntity>(Script.Select().ALL().From(objEntityBase.TableName).GetDataTable());
        }

        /// <summary>
        /// 获取实体类成员对象的List列表
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldNames">过滤条件字段名数组</param>
        /// <param name="fieldValues">过滤条件字段对应的值数组</param>
        /// <returns>实体类TEntity对象的List列表</returns>
        public virtual List<TEntity> GetList<TEntity>(string[] fieldNames, object[] fieldValues) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Multi-field equality filter without sorting.
            return DBHelper.GetEntityList<TEntity>(Script.Select().ALL().From(objEntityBase.TableName).Where(fieldNames, fieldValues).GetDataTable());
        }

        /// <summary>
        /// 获取指定对象的List对象集合
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="pagination">分页类</param>
        /// <param name="sortFieldName">排序字段</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>List对象集合</returns>
        public virtual List<TEntity> GetPageList<TEntity>(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // The statement is built first and the paging values are set on Script afterwards but
            // before GetDataTable, which is the call that runs it.
            Script.Select().ALL().From(objEntityBase.TableName).AddOrderBy().OrderBy(sortFieldName, sortEnum);
            Script.PageIndex = pagination.PageIndex;
            Script.PageSize = pagination.PageSize;

            // After the paged read, Script.RecordCount is copied into the caller's Pagination, so
            // the same object carries the total for page navigation. It must be read after
            // GetDataTable, not before.
            List<TEntity> list = DBHelper.GetEntityList<TEntity>(Script.GetDataTable());
            pagination.RecordCount = Script.RecordCount;
            return list;
        }

        /// <summary>
        /// 获取指定对象的List对象集合
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="pagination">分页类</param>
        /// <returns>List对象集合</returns>
        public virtual List<TEntity> GetPageList<TEntity>(Pagination pagination) where TEntity : EntityBase, new()
        {
            TEntity objEntityBase = new TEntity();
            // Same paging sequence without an ORDER BY.
            Script.Select().ALL().From(objEntityBase.TableName);
            Script.PageIndex = pagination.PageIndex;
            Script.PageSize = pagination.PageSize;

            List<TEntity> list = DBHelper.GetEntityList<TEntity>(Script.GetDataTable());
            pagination.RecordCount = Script.RecordCount;
            return list;
        }

        #region "插入实体的公共方法"

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="objEntity">实体类TEntity对象</param>
        /// <param name="exCludeFields">排除的字段名，不指定则为null</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Insert<TEntity>(TEntity objEntity, string[] exCludeFields) where TEntity : EntityBase, new()
        {
            // Passes the exclusion list through; the entity's auto-increment column is added to it
            // inside InsertInternal.
            return InsertInternal(objEntity, exCludeFields);
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="objEntity">实体类TEntity对象</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Insert<TEntity>(TEntity objEntity) where TEntity : EntityBase, new()
        {
            // A null exclusion list means only the auto-increment column, if the entity has one,
            // is left out of the INSERT.
            return InsertInternal(objEntity, null);
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="fieldNames">字段名数组</param>
        /// <param name="fieldValues">字段对应的值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool InsertEntity(string[] fieldNames, object[] fieldValues)
        {
            // Builds the INSERT on Script's current table from parallel name and value arrays. The
            // event argument carries no entity, so handlers see only the SQL text, and there is no
            // key read-back on this path.
            InsertHandleArg insertHandleArg = new InsertHandleArg(Script.Insert(fieldNames, fieldValues).Value, null);
            OnBeforeInsert(insertHandleArg);
            // Clear discards the statement built above, so the next call on Script does not
            // inherit it. A cancelled insert reports success unless the handler also set IsFail.
            if (insertHandleArg.Cancel)
            {
                Script.Clear();
                return !insertHandleArg.IsFail;
            }
            // IsFail is set from the execution result before AfterInsert, so handlers see whether
            // ExecuteNonQuery reported success.
            bool success = Script.ExecuteNonQuery();
            insertHandleArg.IsFail = !success;
            OnAfterInsert(insertHandleArg);

            return success;
        }

        internal bool InsertInternal<TEntity>(TEntity objEntity, string[] exCludeFields) where TEntity : EntityBase, new()
        {
            // Script is pointed at the entity's table for the whole insert, including the MAX
            // read-back. The finally block puts the instance's own TableName back even on early
            // return or exception.
            Script.TableName = objEntity.TableName;

            try
            {
                // Entities without an auto-increment column take the plain path: a single INSERT,
                // no transaction handling and no key read-back.
                if (string.IsNullOrEmpty(objEntity.AutoIncrements))
                {
                    InsertHandleArg insertHandleArg = new InsertHandleArg(Script.Insert(objEntity, exCludeFields).Value, objEntity);
                    OnBeforeInsert(insertHandleArg);
                    if (insertHandleArg.Cancel)
                    {
                        Script.Clear();
                        return !insertHandleArg.IsFail;
                    }
                    bool success = Script.ExecuteNonQuery();
                    insertHandleArg.IsFail = !success;
                    OnAfterInsert(insertHandleArg);
                    return success;
                }

                // The auto-increment column is always excluded so the database generates it.
                // Traced: exclusion {"Remark"} with AutoIncrements "Id" gives {"Remark","Id"};
                // exclusion {"ID"} already matches ignoring case, so the list stays {"ID"}.
                List<string> fieldList = new List<string>();
                if (exCludeFields == null)
                {
                    fieldList.Add(objEntity.AutoIncrements);
                }
                else
                {
                    fieldList.AddRange(exCludeFields);
                    bool found = false;
                    foreach (string s in exCludeFields)
                    {
                        if (s.Equals(objEntity.AutoIncrements, StringComparison.OrdinalIgnoreCase))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        fieldList.Add(objEntity.AutoIncrements);
                    }
                }

                // Set only when this method started the transaction itself, so commit and rollback
                // below touch only that transaction and never one opened by the caller.
                bool hasTrans = false;
                try
                {
                    int identity = 0;
                    InsertHandleArg insertHandleArg1;
                    // For the SQL database type, "SELECT @@IDENTITY" is appended to the INSERT,
                    // and the combined text runs as one scalar query returning the new key.
                    if (DBCon.DBEnum == DBTypeEnum.SQL)
                    {
                        insertHandleArg1 = new InsertHandleArg(Script.Insert(objEntity, fieldList.ToArray()).AddQuotationMark().Select().AddSqlText(";SELECT @@IDENTITY").Value, objEntity);
                        OnBeforeInsert(insertHandleArg1);
                        if (insertHandleArg1.Cancel)
                        {
                            // A cancelling handler can supply the key itself through
                            // AutoIncrementValue. A positive value still flows through the success
                            // path below: it is stored on the entity and AfterInsert is raised.
                            identity = insertHandleArg1.AutoIncrementValue;
                            Script.Clear();
                        }
                        else
                        {
                            // Convert.ToInt32 turns a null scalar into 0, which leads into the
                            // identity <= 0 branch below.
                            identity = Convert.ToInt32(Script.GetScalar());
                        }

                    }
                    else if ((DBCon.DBEnum == DBTypeEnum.Oracle ||
                        DBCon.DBEnum == DBTypeEnum.OracleExt) && ReturnIdentityType == "0")
                    {
                        string param = "";
                        if (objEntity.AutoIncrements.Length > 23)
                        {
                            // The parameter name keeps only the last 23 characters of a long
                            // column name. Traced: "ORDER_LINE_ITEM_SEQUENCE_ID" (27 characters)
                            // keeps "R_LINE_ITEM_SEQUENCE_ID", giving the prefix plus
                            // "ret_idR_LINE_ITEM_SEQUENCE_ID", 29 characters after the prefix.
                            param = DBCon.ParamPreFix + "ret_id" + objEntity.AutoIncrements.Substring(objEntity.AutoIncrements.Length - 23);
                        }
                        else
                        {
                            param = DBCon.ParamPreFix + "ret_id" + objEntity.AutoIncrements;

                        }

                        // The RETURNING ... INTO clause makes the INSERT write the generated
                        // column value into the named bind parameter, so no second query is
                        // needed.
                        string sqlText = "RETURNING " + objEntity.AutoIncrements + " INTO " + param;
                        insertHandleArg1 = new InsertHandleArg(Script.Insert(objEntity, fieldList.ToArray()).AddSqlText(sqlText).Value, objEntity);
                        // The output parameter is created from Script's own command and attached
                        // before execution. After ExecuteNonQuery its Value holds the key; the
                        // initial 0 remains if nothing is written.
                        System.Data.IDbCommand cmd = Script.GetCmd();
                        System.Data.IDbDataParameter iparam = cmd.CreateParameter();
                        iparam.ParameterName = param;
                        iparam.Direction = System.Data.ParameterDirection.Output;
                        iparam.Value = 0;
                        Script.AddCmdParameters(iparam);

                        OnBeforeInsert(insertHandleArg1);
                        if (insertHandleArg1.Cancel)
                        {
                            identity = insertHandleArg1.AutoIncrementValue;
                            Script.Clear();
                        }
                        else if (Script.ExecuteNonQuery())
                        {
                            // The key is read only when ExecuteNonQuery reports success; otherwise
                            // identity stays 0.
                            identity = Convert.ToInt32(iparam.Value);
                        }
                    }
                    else
                    {
                        // A transaction counts as active only when one exists and it still has a
                        // connection. Otherwise one is started, so the INSERT and the MAX
                        // read-back below see the same uncommitted data.
                        if (DBCon.Transaction == null || DBCon.Transaction.Connection == null)
                        {
                            DBCon.BeginTrans();
                            hasTrans = true;
                        }
                        insertHandleArg1 = new InsertHandleArg(Script.Insert(objEntity, fieldList.ToArray()).Value, objEntity);
                        OnBeforeInsert(insertHandleArg1);
                        if (insertHandleArg1.Cancel)
                        {
                            identity = insertHandleArg1.AutoIncrementValue;
                            Script.Clear();
                        }
                        else if (Script.ExecuteNonQuery())
                        {
                            // For other database types, the new key is taken as the column's
                            // maximum, read on the same connection right after the INSERT.
                            identity = Convert.ToInt32(Script.Select().Max(objEntity.AutoIncrements).From().GetScalar());
                        }
                    }
                    // A non-positive key is treated as failure: a transaction opened here is
                    // rolled back, undoing the INSERT.
                    if (identity <= 0)
                    {
                        if (hasTrans)
                        {
                            if (keepConn)
                            {
                                DBCon.DBAccessBase.RollBackTransaction();
                            }
                            else
                            {
                                DBCon.RollBackTrans();
                            }

                        }
                        // A cancelled insert raises no AfterInsert. A non-cancelled one reports
                        // IsFail = true, since identity is known to be <= 0 here.
                        if (!insertHandleArg1.Cancel)
                        {
                            insertHandleArg1.IsFail = identity <= 0;
                            OnAfterInsert(insertHandleArg1);
                        }
                        // For the non-cancelled path this returns false. For the cancelled path it
                        // returns whatever the handler left in IsFail.
                        return !insertHandleArg1.IsFail;
                    }
                    try
                    {
                        // The generated key is written back into the entity. A failure here is
                        // rethrown with the original message, and the outer catch rolls back a
                        // transaction opened by this method.
                        objEntity.SetAttribute(objEntity.AutoIncrements, identity);//设置自动增长
                    }
                    catch (Exception exp)
                    {
                        throw new Exception("设置实体成员自动增长标识失败；" + exp.Message);
                    }
                    // The transaction is committed only after the key is on the entity, so an
                    // entity carrying the key corresponds to a committed row whenever this method
                    // owned the transaction. With keepConn the commit goes through DBAccessBase;
                    // otherwise through DBCon.
                    if (hasTrans)
                    {
                        if (keepConn)
                        {
                            DBCon.DBAccessBase.CommitTransaction();
                        }
                        else
                        {
                            DBCon.CommitTrans();
                        }
                    }
                    // identity is positive here, so IsFail is false. AutoIncrementValue is set so
                    // AfterInsert handlers can read the new key without looking at the entity.
                    insertHandleArg1.IsFail = identity <= 0;
                    insertHandleArg1.AutoIncrementValue = identity;
                    OnAfterInsert(insertHandleArg1);
                }
                catch
                {
                    // Any exception, including one from an event handler, rolls back the
                    // transaction this method opened and is then rethrown unchanged.
                    if (hasTrans)
                    {
                        if (keepConn)
                        {
                            DBCon.DBAccessBase.RollBackTransaction();
                        }
                        else
                        {
                            DBCon.RollBackTrans();
                        }

                    }
                    throw;
                }
            }
            finally
            {
                // Restores the instance's TableName, not the value Script had before, so a table
                // set directly on Script beforehand is replaced.
                Script.TableName = TableName;
            }
            // Reached only on the auto-increment success path; the other paths return earlier.
            return true;
        }

        #endregion


        #region "更新实体的公共方法"

        /// <summary>
        /// 更新tableName表中一条记录
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="objEntity">实体类TEntity对象</param>
        /// <param name="conditionFieldNames">条件字段名数组</param>
        /// <param name="conditionFieldValues">条件字段值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update<TEntity>(TEntity objEntity, string[] conditionFieldNames, object[] conditionFieldValues) where TEntity : EntityBase, new()
        {
            // Before any SQL is built, the condition fields must be exactly the primary key
            // fields, same count and same order, compared ignoring case.
            var pKeysLen = objEntity.PrimaryKeyFields.Length;
            if (pKeysLen == 0)
            {
                throw new ArgumentException("实体对象无主键!", "objEntity.PrimaryKeyFields.Length");
            }
            if (pKeysLen != conditionFieldNames.Length)
            {
                throw new ArgumentException("实体对象主键属性和更新的条件的字段数不一致!", "objEntity.PrimaryKeyFields.Length and conditionFieldNames");
            }
            for (int i = 0; i < pKeysLen; i++)
            {
                // Traced: PrimaryKeyFields {"OrderId","LineNo"} with condition names
                // {"orderid","lineno"} passes. {"LineNo","OrderId"} throws at i = 0, because the
                // position matters.
                if (!objEntity.PrimaryKeyFields[i].Equals(conditionFieldNames[i], StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("实体对象主键属性[" + objEntity.PrimaryKeyFields[i] + "]和更新的条件字段[" + conditionFieldNames[i] + "]不一致!", "TEntity.PrimaryKeyFields and conditionFieldNames");
                }
            }

            // Script is switched to the entity's table for this update and restored to TableName
            // in finally, even after a cancel or an exception.
            Script.TableName = objEntity.TableName;

            try
            {
                // The auto-increment column is passed as the field to leave out of SET, so the
                // generated key is never overwritten. Handlers receive a null entity in this
                // overload.
                UpdateHandleArg updateHandleArg = new UpdateHandleArg(Script.Update(objEntity, objEntity.AutoIncrements).Where(conditionFieldNames, conditionFieldValues).Value, null);
                OnBeforeUpdate(updateHandleArg);
                if (updateHandleArg.Cancel)
                {
                    // Clearing drops the pending UPDATE so it cannot leak into the next statement
                    // built on Script.
                    Script.Clear();
                    return !updateHandleArg.IsFail;
                }

                // Success comes from ExecuteNonQuery; AfterUpdate receives the negated value in
                // IsFail.
                bool success = Script.ExecuteNonQuery();
                updateHandleArg.IsFail = !success;
                OnAfterUpdate(updateHandleArg);

                return success;
            }
            finally
            {
                Script.TableName = TableName;
            }
        }

        /// <summary>
        /// 更新tableName表中一条记录
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="objEntity">实体类TEntity对象</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update<TEntity>(TEntity objEntity, string conditionFieldName, object conditionFieldValue) where TEntity : EntityBase, new()
        {
            // Single-key form: it is rejected for entities with no key or with a composite key, so
            // callers with composite keys must use the array overloads.
            var pKeysLen = objEntity.PrimaryKeyFields.Length;
            if (pKeysLen == 0)
            {
                throw new ArgumentException("实体对象无主键!", "objEntity.PrimaryKeyFields.Length");
            }
            if (pKeysLen > 1)
            {
                throw new ArgumentException("实体对象复合主键属性时不能使用本方法!", "objEntity.PrimaryKeyFields.Length");
            }
            // The one condition field must be the primary key field, ignoring case. An update by
            // some other column is refused here.
            if (!objEntity.PrimaryKeyFields[0].Equals(conditionFieldName, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("实体对象主键属性和更新条件字段必须一致!", "objEntity.PrimaryKeyFields and conditionFieldName");
            }

            Script.TableName = objEntity.TableName;

            try
            {
                // The entity is passed to the event argument, so handlers can inspect the values
                // being written.
                UpdateHandleArg updateHandleArg = new UpdateHandleArg(Script.Update(objEntity, objEntity.AutoIncrements).Where(conditionFieldName, conditionFieldValue).Value, objEntity);
                OnBeforeUpdate(updateHandleArg);
                if (updateHandleArg.Cancel)
                {
                    Script.Clear();
                    return !updateHandleArg.IsFail;
                }

                // Outcome handling matches the other updates: negated success in IsFail, then
                // AfterUpdate.
                bool success = Script.ExecuteNonQuery();
                updateHandleArg.IsFail = !success;
                OnAfterUpdate(updateHandleArg);

                return success;

            }
            finally
            {
                Script.TableName = TableName;
            }
        }

        /// <summary>
        /// 更新tableName表中一条记录
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="objEntity">实体类TEntity对象</param>
        /// <param name="conditionFieldNames">条件字段名数组</param>
        /// <param name="conditionFieldValues">条件字段值数组</param>
        /// <param name="exCludeFields">排除的字段名，不指定则为null</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update<TEntity>(TEntity objEntity, string[] conditionFieldNames, object[] conditionFieldValues, string[] exCludeFields) where TEntity : EntityBase, new()
        {
            // Same key checks as the two-array overload: count and per-position names must match
            // the primary key.
            var pKeysLen = objEntity.PrimaryKeyFields.Length;
            if (pKeysLen == 0)
            {
                throw new ArgumentException("实体对象无主键!", "objEntity.PrimaryKeyFields.Length");
            }
            if (pKeysLen != conditionFieldNames.Length)
            {
                throw new ArgumentException("实体对象主键属性和更新的条件的字段数不一致!", "objEntity.PrimaryKeyFields.Length and conditionFieldNames");
            }
            for (int i = 0; i < pKeysLen; i++)
            {
                if (!objEntity.PrimaryKeyFields[i].Equals(conditionFieldNames[i], StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("实体对象主键属性[" + objEntity.PrimaryKeyFields[i] + "]和更新的条件字段[" + conditionFieldNames[i] + "]不一致!", "TEntity.PrimaryKeyFields and conditionFieldNames");
                }
            }


            // The auto-increment column joins the caller's exclusions unless already present
            // ignoring case. Traced: {"CreatedOn"} with AutoIncrements "Id" becomes
            // {"CreatedOn","Id"}. With a null exclusion list and no auto-increment column, the
            // list holds the entity's empty AutoIncrements value.
            List<string> fieldList = new List<string>();
            if (exCludeFields == null)
            {
                fieldList.Add(objEntity.AutoIncrements);
            }
            else
            {
                fieldList.AddRange(exCludeFields);
                bool found = false;
                foreach (string s in exCludeFields)
                {
                    if (s.Equals(objEntity.AutoIncrements, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    fieldList.Add(objEntity.AutoIncrements);
                }
            }

            // As in the other entity updates, the table switch is undone in the finally block
            // below.
            Script.TableName = objEntity.TableName;

            try
            {
                // The exclusion list decides which entity properties are left out of SET; the
                // WHERE clause uses the validated key fields and the caller's values.
                UpdateHandleArg updateHandleArg = new UpdateHandleArg(Script.Update(objEntity, fieldList.ToArray()).Where(conditionFieldNames, conditionFieldValues).Value, objEntity);
                OnBeforeUpdate(updateHandleArg);
                if (updateHandleArg.Cancel)
                {
                    Script.Clear();
                    return !updateHandleArg.IsFail;
                }
                bool success = Script.ExecuteNonQuery();
                updateHandleArg.IsFail = !success;
                OnAfterUpdate(updateHandleArg);

                return success;

            }
            finally
            {
                Script.TableName = TableName;
            }
        }

        /// <summary>
        /// 更新tableName表中一条记录
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="objEntity">实体类TEntity对象</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="exCludeFields">排除的字段名，不指定则为null</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update<TEntity>(TEntity objEntity, string conditionFieldName, object conditionFieldValue, string[] exCludeFields) where TEntity : EntityBase, new()
        {
            // Single-key validation as above, before the exclusion list is built.
            var pKeysLen = objEntity.PrimaryKeyFields.Length;
            if (pKeysLen == 0)
            {
                throw new ArgumentException("实体对象无主键!", "objEntity.PrimaryKeyFields.Length");
            }
            if (pKeysLen > 1)
            {
                throw new ArgumentException("实体对象复合主键属性时不能使用本方法!", "objEntity.PrimaryKeyFields.Length");
            }
            if (!objEntity.PrimaryKeyFields[0].Equals(conditionFieldName, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("实体对象主键属性和更新条件字段必须一致!", "objEntity.PrimaryKeyFields and conditionFieldName");
            }

            // Same exclusion merge as the array overload: caller fields first, auto-increment
            // column appended if missing.
            List<string> fieldList = new List<string>();
            if (exCludeFields == null)
            {
                fieldList.Add(objEntity.AutoIncrements);
            }
            else
            {
                fieldList.AddRange(exCludeFields);
                bool found = false;
                foreach (string s in exCludeFields)
                {
                    if (s.Equals(objEntity.AutoIncrements, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    fieldList.Add(objEntity.AutoIncrements);
                }
            }

            Script.TableName = objEntity.TableName;

            try
            {
                // The WHERE clause is the single key field with the caller's value, which may
                // differ from the key value held in the entity.
                UpdateHandleArg updateHandleArg = new UpdateHandleArg(Script.Update(objEntity, fieldList.ToArray()).Where(conditionFieldName, conditionFieldValue).Value, objEntity);
                OnBeforeUpdate(updateHandleArg);
                if (updateHandleArg.Cancel)
                {
                    Script.Clear();
                    return !updateHandleArg.IsFail;
                }

                bool success = Script.ExecuteNonQuery();
                updateHandleArg.IsFail = !success;
                OnAfterUpdate(updateHandleArg);

                return success;

            }
            finally
            {
                Script.TableName = TableName;
            }
        }

        /// <summary>
        /// 更新tableName表中一条记录
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="objEntity">实体类TEntity对象</param>
        /// <param name="exCludeFields">排除的字段名，不指定则为null</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update<TEntity>(TEntity objEntity, string[] exCludeFields) where TEntity : EntityBase, new()
        {
            // Delegates to UpdateInternal, which takes the WHERE values from the entity's own key
            // properties rather than from the caller.
            return UpdateInternal(objEntity, exCludeFields);
        }

        /// <summary>
        /// 更新数据表的一条记录
        /// </summary>
        /// <param name="fieldNames">更新字段名数组</param>
        /// <param name="fieldValues">更新字段对应的值数组</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段对应的值</param>
        /// <param name="compareEnum">比较方式</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update(string[] fieldNames, object[] fieldValues, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            // Raw field update with no entity: the arrays are paired by position on Script's
            // current table. No key checks are made, so the condition may match many rows.
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(Script.Update(fieldNames, fieldValues).Where(conditionFieldName, conditionFieldValue, compareEnum).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                Script.Clear();
                return !updateHandleArg.IsFail;
            }

            bool success = Script.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 更新表的一条记录
        /// </summary>
        /// <param name="fieldName">更新字段名</param>
        /// <param name="fieldValue">更新字段的值</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段对应的值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public bool Update(string fieldName, object fieldValue, string conditionFieldName, object conditionFieldValue)
        {
            // Wraps the single field and value into arrays and uses equality for the condition.
            return Update(new[] { fieldName }, new[] { fieldValue }, conditionFieldName, conditionFieldValue, ScriptQuery.CompareEnum.Equal);
        }

        /// <summary>
        /// 更新数据表的一条记录
        /// </summary>
        /// <param name="fieldNames">更新字段名数组</param>
        /// <param name="fieldValues">更新字段对应的值数组</param>
        /// <param name="conditionFieldName">条件字段名数组</param>
        /// <param name="conditionFieldValue">条件字段对应的值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update(string[] fieldNames, object[] fieldValues, string[] conditionFieldName, object[] conditionFieldValue)
        {
            // Multi-field SET with a multi-field equality WHERE on Script's current table;
            // handlers see a null entity.
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(Script.Update(fieldNames, fieldValues).Where(conditionFieldName, conditionFieldValue).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                Script.Clear();
                return !updateHandleArg.IsFail;
            }

            bool success = Script.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 更新实体的属性值到指定的表中的一条数据
        /// </summary>
        /// <typeparam name="TEntity">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="objEntity">实体类TEntity对象</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update<TEntity>(TEntity objEntity) where TEntity : EntityBase, new()
        {
            // Passing null means the key fields, and the auto-increment column if one exists, are
            // left out of SET.
            return UpdateInternal(objEntity, null);
        }

        /// <summary>
        /// 更新数据表的一条记录
        /// </summary>
        /// <param name="fieldName">更新字段名</param>
        /// <param name="fieldValue">更新字段对应的值</param>
        /// <param name="conditionFieldName">条件字段名数组</param>
        /// <param name="conditionFieldValue">条件字段对应的值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update(string fieldName, object fieldValue, string[] conditionFieldName, object[] conditionFieldValue)
        {
            // One-column SET with a multi-field WHERE on the current table.
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(Script.Update(new[] { fieldName }, new[] { fieldValue }).Where(conditionFieldName, conditionFieldValue).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                Script.Clear();
                return !updateHandleArg.IsFail;
            }

            bool success = Script.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 批量数据更新，依据调用表适配器的查询的所有记录集对象
        /// </summary>
        /// <param name="table">查询得到的记录集，更改后的DataTable</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Update(DataTable table)
        {
            int success = 0;
            // GetChanges returns a copy holding only added, modified and deleted rows, or null
            // when there are none. In that case the method returns false without events or a
            // transaction.
            DataTable changesDataSet = table.GetChanges();

            if (changesDataSet == null)
            {
                return false;
            }
            bool hasTrans = false;
            // Connection state is captured before the transaction starts, and it decides below
            // whether commit and rollback go through DBCon or through DBCon.DBAccessBase.
            bool closeReConn = ((DBCon.ConnState == ConnectionState.Closed) || (DBCon.ConnState == ConnectionState.Broken));
            // A transaction is started only when none is active, so the batch applies as a unit.
            // When the caller already has one, commit is left to the caller.
            if (DBCon.Transaction == null || DBCon.Transaction.Connection == null)
            {
                DBCon.BeginTrans();
                hasTrans = true;
            }
            try
            {
                // The event carries empty SQL text and the original table, so handlers work with
                // the DataTable itself.
                UpdateHandleArg updateHandleArg = new UpdateHandleArg("", table);
                OnBeforeUpdate(updateHandleArg);
                if (updateHandleArg.Cancel)
                {
                    // Cancel together with IsFail rolls back the transaction this method opened
                    // and returns false. Cancel without IsFail falls through to the commit below
                    // and then returns true, without AcceptChanges or AfterUpdate.
                    if (updateHandleArg.IsFail)
                    {
                        if (hasTrans)
                        {
                            if (closeReConn)
                            {
                                DBCon.RollBackTrans();
                            }
                            else
                            {
                                DBCon.DBAccessBase.RollBackTransaction();
                            }

                        }
                        return !updateHandleArg.IsFail;
                    }
                }
                else
                {
                    // Only the change copy is sent, using the table's TableName as the target
                    // table. The result is the number of affected rows.
                    success = DBCon.UpdateDataTable(changesDataSet, table.TableName);
                }

                if (hasTrans)
                {
                    if (closeReConn)
                    {
                        DBCon.CommitTrans();
                    }
                    else
                    {
                        DBCon.DBAccessBase.CommitTransaction();
                    }
                }


                if (updateHandleArg.Cancel)
                {
                    return true;
                }

                // The changes were applied through a copy, so the original table's rows are marked
                // unchanged here. Without this, a later Update(table) would send the same rows
                // again.
                table.AcceptChanges();

                // A zero row count counts as failure both in IsFail and in the return value below.
                updateHandleArg.IsFail = success <= 0;
                OnAfterUpdate(updateHandleArg);
            }
            catch
            {
                // Any exception rolls back a transaction started here and is rethrown. In that
                // case AcceptChanges has not run, so the table keeps its pending changes.
                if (hasTrans)
                {
                    if (closeReConn)
                    {
                        DBCon.RollBackTrans();
                    }
                    else
                    {
                        DBCon.DBAccessBase.RollBackTransaction();
                    }
                }
                throw;
            }
            return success > 0;
        }

        internal bool UpdateInternal<TEntity>(TEntity objEntity, string[] exCludeFields) where TEntity : EntityBase, new()
        {
            // Without key fields there would be no WHERE clause, so an entity without them is
            // refused.
            if (objEntity.PrimaryKeyFields.Length == 0)
            {
                throw new ArgumentException("实体更新时实体的主键属性个数不能为0个!", "TEntity.PrimaryKeyFields.Count");
            }
            List<object> fieldValues = new List<object>(objEntity.PrimaryKeyFields.Length);
            for (int i = 0; i < objEntity.PrimaryKeyFields.Length; i++)
            {
                try
                {
                    // The WHERE values are read from the entity through its indexer, in
                    // PrimaryKeyFields order. A failed read is rethrown with the field name in the
                    // message.
                    fieldValues.Add(objEntity[objEntity.PrimaryKeyFields[i]]);
                }
                catch (Exception exp)
                {
                    throw new Exception("未能取到实体TEntity.PrimaryKeyFields[" + objEntity.PrimaryKeyFields[i] + "]对应的属性的值：" + exp.Message);
                }
            }

            // Key fields are always kept out of SET, and so is the auto-increment column if
            // present. Traced: exclusions null, keys {"Id"}, AutoIncrements "Id" gives {"Id"}.
            // Exclusions {"Remark"} with the same keys gives {"Remark","Id"}.
            List<string> fieldList = new List<string>();
            if (exCludeFields == null)
            {
                fieldList.AddRange(objEntity.PrimaryKeyFields);
            }
            else
            {
                fieldList.AddRange(exCludeFields);
                foreach (string s in objEntity.PrimaryKeyFields)
                {
                    bool found = false;
                    foreach (string s1 in exCludeFields)
                    {
                        if (s1.Equals(s, StringComparison.OrdinalIgnoreCase))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        fieldList.Add(s);
                    }
                }
            }
            // Contains compares case-sensitively, unlike the loop above, which ignores case.
            if (!string.IsNullOrEmpty(objEntity.AutoIncrements) && !fieldList.Contains(objEntity.AutoIncrements))
            {
                fieldList.Add(objEntity.AutoIncrements);
            }

            // Switched for this update only; the finally block restores the instance's TableName.
            Script.TableName = objEntity.TableName;

            try
            {
                // SET comes from the entity minus the excluded fields; WHERE pairs
                // PrimaryKeyFields with the values read above.
                UpdateHandleArg updateHandleArg = new UpdateHandleArg(Script.Update(objEntity, fieldList.ToArray()).Where(objEntity.PrimaryKeyFields, fieldValues.ToArray()).Value, objEntity);
                OnBeforeUpdate(updateHandleArg);
                if (updateHandleArg.Cancel)
                {
                    Script.Clear();
                    return !updateHandleArg.IsFail;
                }

                bool success = Script.ExecuteNonQuery();
                updateHandleArg.IsFail = !success;
                OnAfterUpdate(updateHandleArg);

                return success;
            }
            finally
            {
                Script.TableName = TableName;
            }
        }

        #endregion

        #region "删除实体的公共方法"

        /// <summary>
        /// 删除tableName表中多条记录
        /// </summary>
        /// <param name="fieldNames">条件字段名数组</param>
        /// <param name="fieldValues">条件字段值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Delete(string[] fieldNames, object[] fieldValues)
        {
            // Deletes on Script's current table; From() receives no table name here. Every row
            // matching all pairs is removed, and an empty condition set is passed through as
            // given.
            DeleteHandleArg deleteHandleArg = new DeleteHandleArg(Script.Delete().From().Where(fieldNames, fieldValues).Value, null);
            OnBeforeDelete(deleteHandleArg);
            if (deleteHandleArg.Cancel)
            {
                // A cancelled delete clears the pending statement and reports success unless the
                // handler set IsFail.
                Script.Clear();
                return !deleteHandleArg.IsFail;
            }

            bool success = Script.ExecuteNonQuery();
            deleteHandleArg.IsFail = !success;
            OnAfterDelete(deleteHandleArg);

            return success;
        }

        /// <summary>
        /// 删除tableName表中一条记录
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Delete(string fieldName, object fieldValue)
        {
            // Single-field equality delete; several rows are removed if several match.
            DeleteHandleArg deleteHandleArg = new DeleteHandleArg(Script.Delete().From().Where(fieldName, fieldValue).Value, null);
            OnBeforeDelete(deleteHandleArg);
            if (deleteHandleArg.Cancel)
            {
                Script.Clear();
                return !deleteHandleArg.IsFail;
            }

            bool success = Script.ExecuteNonQuery();
            deleteHandleArg.IsFail = !success;
            OnAfterDelete(deleteHandleArg);

            return success;
        }

        /// <summary>
        /// 删除tableName表中一条记录
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">比较方式</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool Delete(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            // Delete with a chosen comparison, for example a range, which can remove many rows at
            // once.
            DeleteHandleArg deleteHandleArg = new DeleteHandleArg(Script.Delete().From().Where(fieldName, fieldValue, compareEnum).Value, null);
            OnBeforeDelete(deleteHandleArg);
            if (deleteHandleArg.Cancel)
            {
                Script.Clear();
                return !deleteHandleArg.IsFail;
            }

            bool success = Script.ExecuteNonQuery();
            deleteHandleArg.IsFail = !success;
            OnAfterDelete(deleteHandleArg);

            return success;
        }
        #endregion


        #region "统计函数的公共方法"

        /// <summary>
        /// 获取指定字段的最大值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">数值型字段名</param>
        /// <returns>最大值</returns>
        public virtual TResult GetMaxValue<TResult>(string fieldName) where TResult : IConvertible
        {
            // MAX over the current table. A result that is null or DBNull, as for an empty table,
            // yields default(TResult): 0 for numeric types, null for string.
            object o = Script.Select().Max(fieldName).From().GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                // Conversion errors, such as a non-numeric column converted to a number, are
                // rethrown as RallaDexException.
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确，可能是字段的值不是数字型." + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取指定字段的最大值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">数值型字段名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compEnum">比较方式</param>
        /// <returns>最大值</returns>
        public virtual TResult GetMaxValue<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible
        {
            // MAX restricted by one condition with a chosen comparison; an empty match gives
            // default(TResult).
            object o = Script.Select().Max(fieldName).From().Where(conditionFieldName, conditionFieldValue, compEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确，可能是字段的值不是数字型." + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取指定字段的最大值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">数值型字段名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <returns>最大值</returns>
        public virtual TResult GetMaxValue<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible
        {
            // Same with an equality condition; the converted value goes through a local but is
            // handled the same way.
            object o = Script.Select().Max(fieldName).From().Where(conditionFieldName, conditionFieldValue).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                TResult t2 = (TResult)Convert.ChangeType(o, typeof(TResult));
                return t2;
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确，可能是字段的值不是数字型." + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取满足条件的记录的某个数值字段的最大值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="conditionFieldNames">条件字段名</param>
        /// <param name="conditionFieldValues">条件字段值</param>
        /// <returns>最大值</returns>
        public virtual TResult GetMaxValue<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible
        {
            // Multi-field equality form; names and values are paired by position.
            object o = Script.Select().Max(fieldName).From().Where(conditionFieldNames, conditionFieldValues).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确，可能是字段的值不是数字型." + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取满足条件的记录条件，可能执行极慢，不能再此方法上加事务，否则会死锁，导致页面无法响应
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <returns>记录数</returns>
        public virtual int GetRecordCount(string fieldName, object fieldValue)
        {
            // COUNT(*) on the current table. A null or DBNull result maps to 0, and a value that
            // cannot be converted is rethrown as RallaDexException.
            object o = Script.Select().Count("*").From().Where(fieldName, fieldValue).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return 0;
                }
                return Convert.ToInt32(o);
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取满足条件的记录的条数
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>记录数</returns>
        public virtual int GetRecordCount(string fieldName, object fieldValue, ScriptQuery.CompareEnum compEnum)
        {
            // Count with the chosen comparison operator.
            object o = Script.Select().Count("*").From().Where(fieldName, fieldValue, compEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return 0;
                }
                return Convert.ToInt32(o);
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取满足条件的记录条件
        /// </summary>
        /// <param name="fieldNames">条件字段名数组</param>
        /// <param name="fieldValues">条件字段值数组</param>
        /// <returns>记录数</returns>
        public virtual int GetRecordCount(string[] fieldNames, object[] fieldValues)
        {
            // Count with a multi-field equality condition.
            object o = Script.Select().Count("*").From().Where(fieldNames, fieldValues).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return 0;
                }
                return Convert.ToInt32(o);
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取指定数值型字段最大值+1
        /// </summary>
        /// <param name="intTypeField">数值型字段名</param>
        /// <returns>最大值+1，如果查询结果为空则返回1</returns>
        public virtual int GetMaxNext(string intTypeField)
        {
            // Delegates to Script, which computes the next value from the given column of its
            // current table.
            return Script.GetMaxNextID(intTypeField);
        }

        /// <summary>
        /// 检查是否符合条件的记录是否存在
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <returns>true表示存在，false表示不存在</returns>
        public virtual bool IsExists(string fieldName, object fieldValue)
        {
            // The scalar is converted without a DBNull check, unlike GetRecordCount; any count
            // above zero means at least one row exists.
            int c = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldName, fieldValue).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 检查是否符合条件的记录是否存在
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>true表示存在，false表示不存在</returns>
        public virtual bool IsExists(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            // Existence test with the chosen comparison.
            int c = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldName, fieldValue, compareEnum).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 检查是否符合条件的记录是否存在
        /// </summary>
        /// <param name="fieldNames">条件字段名数组</param>
        /// <param name="fieldValues">条件字段值数组</param>
        /// <returns>true表示存在，false表示不存在</returns>
        public virtual bool IsExists(string[] fieldNames, object[] fieldValues)
        {
            // Existence test with a multi-field equality condition.
            int c = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldNames, fieldValues).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 检查记录是否存在
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="primaryKeyFields">主键字段名称数组</param>
        /// <param name="ids">主键值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        public virtual bool CheckRecord(string fieldName, object fieldValue, string[] primaryKeyFields, object[] ids)
        {
            // Both Where calls apply to the same statement, so the count covers rows meeting the
            // field condition together with the key condition.
            int c = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldName, fieldValue).Where(primaryKeyFields, ids).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 检查记录是否存在
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="primaryKeyFields">主键字段名称数组</param>
        /// <param name="ids">主键值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        public virtual bool CheckRecord(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string[] primaryKeyFields, object[] ids)
        {
            // As above, with the field condition using compareEnum.
            int c = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldName, fieldValue, compareEnum).Where(primaryKeyFields, ids).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 获取指定表的表数据表对象
        /// </summary>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetTable()
        {
            // Reads the whole current table into a DataTable; nothing limits the row count.
            return Script.Select().ALL().From().GetDataTable();
        }

        /// <summary>
        /// 获取指定表和查询条件的表数据表对象
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetTable(string fieldName, object fieldValue)
        {
            // Equality filter on one field, result as a DataTable.
            return Script.Select().ALL().From().Where(fieldName, fieldValue).GetDataTable();
        }

        /// <summary>
        /// 获取指定表和查询条件的表数据表对象
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetTable(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            // Filtered and sorted DataTable.
            return Script.Select().ALL().From().Where(fieldName, fieldValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
        }

        /// <summary>
        /// 获取指定表和查询条件的表数据表对象
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetTable(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            // Filter with the chosen comparison, no sort.
            return Script.Select().ALL().From().Where(fieldName, fieldValue, compareEnum).GetDataTable();
        }

        /// <summary>
        /// 获取指定表和查询条件的表数据表对象
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetTable(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            // Filter with the chosen comparison plus an ORDER BY.
            return Script.Select().ALL().From().Where(fieldName, fieldValue, compareEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
        }

        /// <summary>
        /// 获取指定表和名值查询条件的表数据表对象
        /// </summary>
        /// <param name="fieldNames">过滤条件字段名数组</param>
        /// <param name="fieldValues">过滤条件字段对应的值数组</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetTable(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            // Multi-field equality filter with an ORDER BY.
            return Script.Select().ALL().From().Where(fieldNames, fieldValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
        }

        /// <summary>
        /// 获取指定表的表数据表对象
        /// </summary>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetTable(string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            // No filter, sorted.
            return Script.Select().ALL().From().AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
        }

        /// <summary>
        /// 获取指定表和名值查询条件的表数据表对象
        /// </summary>
        /// <param name="fieldNames">过滤条件字段名数组</param>
        /// <param name="fieldValues">过滤条件字段对应的值数组</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetTable(string[] fieldNames, object[] fieldValues)
        {
            // Multi-field equality filter, no sort.
            return Script.Select().ALL().From().Where(fieldNames, fieldValues).GetDataTable();
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible接口类型</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>第一行第一列值</returns>
        public virtual TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible
        {
            // Selects one column; GetScalar yields the first column of the first row, so with
            // several matches the row depends on database order. Null or DBNull gives
            // default(TResult).
            object o = Script.Select().Select(fieldName).From().Where(conditionFieldName, conditionFieldValue, compEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible接口类型</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <returns>第一行第一列值</returns>
        public virtual TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible
        {
            // Equality variant of the single-value read.
            object o = Script.Select().Select(fieldName).From().Where(conditionFieldName, conditionFieldValue).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible接口类型</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="conditionFieldNames">条件字段名</param>
        /// <param name="conditionFieldValues">条件字段值</param>
        /// <returns>第一行第一列值</returns>
        public virtual TResult GetScalar<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible
        {
            // Multi-field equality variant; names and values are paired by position.
            object o = Script.Select().Select(fieldName).From().Where(conditionFieldNames, conditionFieldValues).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible接口类型</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>第一行第一列值</returns>
        public virtual TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            // The ORDER BY decides which row supplies the value, for example the latest entry when
            // sorting by date descending.
            object o = Script.Select().Select(fieldName).From().Where(conditionFieldName, conditionFieldValue, compEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible接口类型</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>第一行第一列值</returns>
        public virtual TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            // Equality condition with a sort deciding the returned row.
            object o = Script.Select().Select(fieldName).From().Where(conditionFieldName, conditionFieldValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible接口类型</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="conditionFieldNames">条件字段名</param>
        /// <param name="conditionFieldValues">条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式</param>
        /// <returns>第一行第一列值</returns>
        public virtual TResult GetScalar<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            // Multi-field condition with a sort deciding the returned row.
            object o = Script.Select().Select(fieldName).From().Where(conditionFieldNames, conditionFieldValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }
        #endregion

        #region "分页支持的公共方法"

        /// <summary>
        /// 获取分页后的指定表的分页数据表对象
        /// </summary>
        /// <param name="pagination">分页类</param>
        /// <returns>DataTable对象</returns>
        public virtual DataTable GetPageTable(Pagination pagination)
        {
            // Paging values are set after building and before GetDataTable, and RecordCount is
            // read after it, as in GetPageList.
            Script.Select().ALL().From();
            Script.PageIndex = pagination.PageIndex;
            Script.PageSize = pagination.PageSize;

            DataTable dt = Script.GetDataTable();
            pagination.RecordCount = Script.RecordCount;
            return dt;
        }

        /// <summary>
        /// 获取分页后的指定表的分页数据表对象
        /// </summary>
        /// <param name="pagination">分页类</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>DataTable对象</returns>
        public virtual DataTable GetPageTable(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            // Paged read with an ORDER BY, so page boundaries follow the sort order.
            Script.Select().ALL().From().AddOrderBy().OrderBy(sortFieldName, sortEnum);
            Script.PageIndex = pagination.PageIndex;
            Script.PageSize = pagination.PageSize;

            DataTable dt = Script.GetDataTable();
            pagination.RecordCount = Script.RecordCount;
            return dt;
        }
        #endregion

        #region "克隆实现"

        /// <summary>
        /// 克隆方法
        /// </summary>
        public virtual object Clone()
        {
            // The factory is built once per instance from the runtime type, so a subclass produces
            // instances of its own type. Later clones reuse the cached factory.
            if (cloneFactory == null)
            {
                cloneFactory = FactoryProvider.CreateFactory(GetType());
            }
            // Returns whatever the factory creates. Which fields carry over to the new object is
            // decided by the factory, not by this method.
            return cloneFactory();
        }

        #endregion


        #region "实体相关关系处理的Sql语句"

        /// <summary>
        /// 检查关系实体中是否存在符合条件的记录
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">主键字段名</param>
        /// <param name="relationKeyValue">主键字段值</param>
        /// <returns>true表示成功，false表示失败</returns>
        public virtual bool IsExistsRelation<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            // Counts rows in the relation entity's table through From(table), leaving
            // Script.TableName unchanged.
            TRelation objEntityBase = new TRelation();
            int c = Convert.ToInt32(Script.Select().Count("*").From(objEntityBase.TableName).Where(relationKeyName, relationKeyValue).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 检查关系实体中是否存在符合条件的记录
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyNames">关系字段名</param>
        /// <param name="relationKeyValues">关系字段值</param>
        /// <returns>true表示成功，false表示失败</returns>
        public virtual bool IsExistsRelation<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // Multi-field existence check against the relation entity's table.
            int c = Convert.ToInt32(Script.Select().Count("*").From(objEntityBase.TableName).Where(relationKeyNames, relationKeyValues).GetScalar());
            return c > 0;
        }


        /// <summary>
        /// 检查指定表中是否存在符合条件的记录
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        public virtual bool IsExistsRelation(string tableName, string[] relationKeyNames, object[] relationKeyValues)
        {
            // Existence check against a table named by the caller instead of an entity type.
            int c = Convert.ToInt32(Script.Select().Count("*").From(tableName).Where(relationKeyNames, relationKeyValues).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 检查指定表中是否存在符合条件的记录
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyName">主键字段名</param>
        /// <param name="relationKeyValue">主键字段值</param>
        /// <returns>true表示成功，false表示失败</returns>
        public virtual bool IsExistsRelation(string tableName, string relationKeyName, object relationKeyValue)
        {
            // Single-field existence check against a named table.
            int c = Convert.ToInt32(Script.Select().Count("*").From(tableName).Where(relationKeyName, relationKeyValue).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 获取关系实体指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyNames">关系字段名</param>
        /// <param name="relationKeyValues">关系字段值</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // The relation entity's table is used only in From, and the rows are mapped by
            // Script.GetList into TRelation objects.
            return Script.Select().ALL().From(objEntityBase.TableName).Where(relationKeyNames, relationKeyValues).GetList<TRelation>();
        }

        /// <summary>
        /// 获取表指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">主键字段名</param>
        /// <param name="relationKeyValue">主键字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // Relation list with the chosen comparison.
            return Script.Select().ALL().From(objEntityBase.TableName).Where(relationKeyName, relationKeyValue, compEnum).GetList<TRelation>();
        }


        /// <summary>
        /// 获取关系实体指定关系字段sortFieldName为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // Equality filter with an ORDER BY on the relation entity's table.
            return Script.Select().ALL().From(objEntityBase.TableName).Where(relationKeyName, relationKeyValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetList<TRelation>();
        }

        /// <summary>
        /// 获取指定表指定关系字段sortFieldName为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            // The table comes from the caller while the rows are mapped to TRelation, so the
            // table's columns must fit that entity type.
            return Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetList<TRelation>();
        }


        /// <summary>
        /// 获取关系实体指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyNames">关系字段名</param>
        /// <param name="relationKeyValues">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // Multi-field filter with sort on the relation entity's table.
            return Script.Select().ALL().From(objEntityBase.TableName).Where(relationKeyNames, relationKeyValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetList<TRelation>();
        }

        /// <summary>
        /// 获取指定表指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyNames">关系字段名</param>
        /// <param name="relationKeyValues">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            // Caller-named table, multi-field filter and sort, mapped to TRelation.
            return Script.Select().ALL().From(tableName).Where(relationKeyNames, relationKeyValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetList<TRelation>();
        }

        /// <summary>
        /// 获取关系实体指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // Chosen comparison plus sort on the relation entity's table.
            return Script.Select().ALL().From(objEntityBase.TableName).Where(relationKeyName, relationKeyValue, compEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetList<TRelation>();
        }

        /// <summary>
        /// 获取指定表指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            // Caller-named table with a chosen comparison and sort.
            return Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue, compEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetList<TRelation>();
        }


        /// <summary>
        /// 获取关系实体指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            // Caller-named table with an equality filter.
            return Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue).GetList<TRelation>();
        }

        /// <summary>
        /// 获取指定表指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            // Caller-named table with a multi-field equality filter.
            return Script.Select().ALL().From(tableName).Where(relationKeyNames, relationKeyValues).GetList<TRelation>();
        }

        /// <summary>
        /// 获取指定表指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum) where TRelation : EntityBase, new()
        {
            // Caller-named table with a chosen comparison.
            return Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue, compEnum).GetList<TRelation>();
        }

        /// <summary>
        /// 获取关系实体指定关系字段集合为条件的主体实体对象的List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">主键字段名</param>
        /// <param name="relationKeyValue">主键字段值</param>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // Equality filter on the relation entity's table.
            return Script.Select().ALL().From(objEntityBase.TableName).Where(relationKeyName, relationKeyValue).GetList<TRelation>();
        }

        /// <summary>
        /// 获取表所有实体记录对象List列表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <returns>List列表</returns>
        public virtual List<TRelation> GetRelationList<TRelation>() where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // Every row of the relation entity's table, unfiltered.
            return Script.Select().ALL().From(objEntityBase.TableName).GetList<TRelation>();
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationEntity">关系实体类TRelation类</param>
        /// <param name="exCludeFields">排除的字段名，不指定则为null</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool InsertRelationEntity<TRelation>(TRelation relationEntity, string[] exCludeFields) where TRelation : EntityBase
        {
            // A separate ScriptQuery on the shared connection does the work, so Script's table and
            // any statement being built on it are untouched and no restore is needed.
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, relationEntity.TableName);
            // No auto-increment column means a single INSERT with the caller's exclusions and no
            // key read-back.
            if (string.IsNullOrEmpty(relationEntity.AutoIncrements))
            {
                InsertHandleArg insertHandleArg = new InsertHandleArg(sciptQuery.Insert(relationEntity, exCludeFields).Value, relationEntity);
                OnBeforeInsert(insertHandleArg);
                if (insertHandleArg.Cancel)
                {
                    sciptQuery.Clear();
                    return !insertHandleArg.IsFail;
                }
                bool success = sciptQuery.ExecuteNonQuery();
                insertHandleArg.IsFail = !success;
                OnAfterInsert(insertHandleArg);

                return success;
            }

            // Same exclusion merge as InsertInternal: the auto-increment column is added unless
            // already listed, ignoring case.
            List<string> fieldList = new List<string>();
            if (exCludeFields == null)
            {
                fieldList.Add(relationEntity.AutoIncrements);
            }
            else
            {
                fieldList.AddRange(exCludeFields);
                bool found = false;
                foreach (string s in exCludeFields)
                {
                    if (s.Equals(relationEntity.AutoIncrements, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    fieldList.Add(relationEntity.AutoIncrements);
                }
            }

            // Marks a transaction started here, so only that one is committed or rolled back
            // below.
            bool hasTrans = false;
            try
            {
                int identity = 0;
                InsertHandleArg insertHandleArg1;
                if (DBCon.DBEnum == DBTypeEnum.SQL)
                {
                    // For the SQL database type the INSERT and "SELECT @@IDENTITY" run as one
                    // scalar query on the separate script.
                    insertHandleArg1 = new InsertHandleArg(sciptQuery.Insert(relationEntity, fieldList.ToArray()).AddQuotationMark().Select().AddSqlText(";SELECT @@IDENTITY").Value, relationEntity);
                    OnBeforeInsert(insertHandleArg1);
                    if (insertHandleArg1.Cancel)
                    {
                        // A cancelling handler's AutoIncrementValue becomes the key; a positive
                        // value continues into the success path below.
                        identity = insertHandleArg1.AutoIncrementValue;
                        sciptQuery.Clear();
                    }
                    else
                    {
                        identity = Convert.ToInt32(sciptQuery.GetScalar());
                    }
                }
                else if ((DBCon.DBEnum == DBTypeEnum.Oracle ||
                    DBCon.DBEnum == DBTypeEnum.OracleExt) && ReturnIdentityType == "0")
                {
                    string param = "";
                    if (relationEntity.AutoIncrements.Length > 23)
                    {
                        // Long column names are trimmed to their last 23 characters for the
                        // parameter name, exactly as in InsertInternal.
                        param = DBCon.ParamPreFix + "ret_id" + relationEntity.AutoIncrements.Substring(relationEntity.AutoIncrements.Length - 23);
                    }
                    else
                    {
                        param = DBCon.ParamPreFix + "ret_id" + relationEntity.AutoIncrements;

                    }

                    // RETURNING ... INTO writes the generated key into the bind parameter added
                    // below.
                    string sqlText = "RETURNING " + relationEntity.AutoIncrements + " INTO " + param;
                    insertHandleArg1 = new InsertHandleArg(sciptQuery.Insert(relationEntity, fieldList.ToArray()).AddSqlText(sqlText).Value, relationEntity);
                    // The output parameter is created from the separate script's command and
                    // attached before execution; its Value is read only after a successful
                    // ExecuteNonQuery.
                    System.Data.IDbCommand cmd = sciptQuery.GetCmd();
                    System.Data.IDbDataParameter iparam = cmd.CreateParameter();
                    iparam.ParameterName = param;
                    iparam.Direction = System.Data.ParameterDirection.Output;
                    iparam.Value = 0;
                    sciptQuery.AddCmdParameters(iparam);
                    OnBeforeInsert(insertHandleArg1);
                    if (insertHandleArg1.Cancel)
                    {
                        identity = insertHandleArg1.AutoIncrementValue;
                        sciptQuery.Clear();
                    }
                    else if (sciptQuery.ExecuteNonQuery())
                    {
                        identity = Convert.ToInt32(iparam.Value);
                    }
                }
                else
                {
                    // A transaction is opened only when none is active, keeping the INSERT and the
                    // MAX read-back on one unit of work.
                    if (DBCon.Transaction == null || DBCon.Transaction.Connection == null)
                    {
                        DBCon.BeginTrans();
                        hasTrans = true;
                    }
                    insertHandleArg1 = new InsertHandleArg(sciptQuery.Insert(relationEntity, fieldList.ToArray()).Value, relationEntity);
                    OnBeforeInsert(insertHandleArg1);
                    if (insertHandleArg1.Cancel)
                    {
                        identity = insertHandleArg1.AutoIncrementValue;
                        sciptQuery.Clear();
                    }
                    else if (sciptQuery.ExecuteNonQuery())
                    {
                        // The key is taken as the column's maximum, read through the same separate
                        // script after the INSERT.
                        identity = Convert.ToInt32(sciptQuery.Select().Max(relationEntity.AutoIncrements).From().GetScalar());
                    }
                }
                // A non-positive key rolls back a transaction started here and reports failure,
                // unless the insert was cancelled, in which case the handler's IsFail decides.
                if (identity <= 0)
                {
                    if (hasTrans)
                    {
                        if (keepConn)
                        {
                            DBCon.DBAccessBase.RollBackTransaction();
                        }
                        else
                        {
                            DBCon.RollBackTrans();
                        }
                    }
                    if (!insertHandleArg1.Cancel)
                    {
                        insertHandleArg1.IsFail = identity <= 0;
                        OnAfterInsert(insertHandleArg1);
                    }
                    return !insertHandleArg1.IsFail;
                }
                try
                {
                    // The new key is written into the entity before committing; a failure is
                    // rethrown and triggers the rollback in the outer catch.
                    relationEntity.SetAttribute(relationEntity.AutoIncrements, identity);//设置自动增长
                }
                catch (Exception exp)
                {
                    throw new Exception("设置实体成员自动增长标识失败；" + exp.Message);
                }
                // Commit only of a transaction this method opened, through DBAccessBase when
                // keepConn is set, otherwise through DBCon.
                if (hasTrans)
                {
                    if (keepConn)
                    {
                        DBCon.DBAccessBase.CommitTransaction();
                    }
                    else
                    {
                        DBCon.CommitTrans();
                    }
                }
                // Handlers of AfterInsert see IsFail false and the new key in AutoIncrementValue.
                insertHandleArg1.IsFail = identity <= 0;
                insertHandleArg1.AutoIncrementValue = identity;
                OnAfterInsert(insertHandleArg1);
            }
            catch
            {
                // Exceptions roll back a transaction started here and are rethrown as they are.
                if (hasTrans)
                {
                    if (keepConn)
                    {
                        DBCon.DBAccessBase.RollBackTransaction();
                    }
                    else
                    {
                        DBCon.RollBackTrans();
                    }
                }
                throw;
            }
            return true;
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationEntity">关系实体类TRelation类</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool InsertRelationEntity<TRelation>(TRelation relationEntity) where TRelation : EntityBase
        {
            // A null exclusion list leaves only the auto-increment column, if any, out of the
            // INSERT.
            return InsertRelationEntity(relationEntity, null);
        }

        /// <summary>
        /// 插入一条记录到指定的表中
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldNames">字段名数组</param>
        /// <param name="fieldValues">字段对应的值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool InsertRelationEntity(string tableName, string[] fieldNames, object[] fieldValues)
        {
            // The previous Script table is saved and restored in finally, so InsertEntity runs on
            // the caller's table and Script returns to what it had before, not necessarily to
            // TableName.
            string oldTableName = Script.TableName;
            try
            {
                Script.TableName = tableName;
                return InsertEntity(fieldNames, fieldValues);
            }
            finally
            {
                Script.TableName = oldTableName;
            }
        }

        /// <summary>
        /// 依据实体类名和关系字段名更新此实体对应表的数据
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <param name="relationKeyNames">关系字段名</param>
        /// <param name="relationKeyValues">关系字段值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity<TRelation>(string fieldName, object fieldValue, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            // Wraps one field into arrays and delegates; the relation keys select the rows.
            return UpdateRelationEntity<TRelation>(new[] { fieldName }, new[] { fieldValue }, relationKeyNames, relationKeyValues);
        }

        /// <summary>
        /// 依据实体类名和关系字段名更新此实体对应表的数据
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldNames">字段名数组</param>
        /// <param name="fieldValues">字段对应的值数组</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            // The entity type only supplies the table name, and a separate ScriptQuery runs the
            // update, so Script is untouched. Handlers receive a null entity.
            TRelation objEntityBase = new TRelation();
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, objEntityBase.TableName);
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(sciptQuery.Update(fieldNames, fieldValues).Where(relationKeyNames, relationKeyValues).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                sciptQuery.Clear();
                return !updateHandleArg.IsFail;
            }

            bool success = sciptQuery.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 更新关系实体主键到此实体对应的表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationEntity">关系实体TRelation</param>
        /// <param name="exCludeFields">不更新到表中的字段集合</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity<TRelation>(TRelation relationEntity, string[] exCludeFields) where TRelation : EntityBase
        {
            // The relation entity must have key fields, since they form the WHERE clause.
            if (relationEntity.PrimaryKeyFields.Length == 0)
            {
                throw new ArgumentException("关系实体更新时实体的主键属性个数不能为0个!", "TRelation.PrimaryKeyFields.Count");
            }
            List<object> fieldValues = new List<object>(relationEntity.PrimaryKeyFields.Length);
            for (int i = 0; i < relationEntity.PrimaryKeyFields.Length; i++)
            {
                try
                {
                    // Key values are read from the entity by name in PrimaryKeyFields order; a
                    // failed read is rethrown with the field name.
                    fieldValues.Add(relationEntity[relationEntity.PrimaryKeyFields[i]]);
                }
                catch (Exception exp)
                {
                    throw new Exception("未能取到关系实体TRelation.PrimaryKeyFields[" + relationEntity.PrimaryKeyFields[i] + "]对应的属性的值：" + exp.Message);
                }
            }

            // Key fields, caller exclusions and the auto-increment column are kept out of SET,
            // merged exactly as in UpdateInternal.
            List<string> fieldList = new List<string>();
            if (exCludeFields == null)
            {
                fieldList.AddRange(relationEntity.PrimaryKeyFields);
            }
            else
            {
                fieldList.AddRange(exCludeFields);
                foreach (string s in relationEntity.PrimaryKeyFields)
                {
                    bool found = false;
                    foreach (string s1 in exCludeFields)
                    {
                        if (s1.Equals(s, StringComparison.OrdinalIgnoreCase))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        fieldList.Add(s);
                    }
                }
            }
            if (!string.IsNullOrEmpty(relationEntity.AutoIncrements) && !fieldList.Contains(relationEntity.AutoIncrements))
            {
                fieldList.Add(relationEntity.AutoIncrements);
            }
            // A separate ScriptQuery on the entity's table runs this update, leaving Script and
            // its table unchanged.
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, relationEntity.TableName);
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(sciptQuery.Update(relationEntity, fieldList.ToArray()).Where(relationEntity.PrimaryKeyFields, fieldValues.ToArray()).Value, relationEntity);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                sciptQuery.Clear();
                return !updateHandleArg.IsFail;
            }

            bool success = sciptQuery.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 更新关系实体主键到此实体对应的表
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationEntity">关系实体TRelation</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity<TRelation>(TRelation relationEntity) where TRelation : EntityBase
        {
            // Null exclusions: only key fields and the auto-increment column are left out of SET.
            return UpdateRelationEntity(relationEntity, null);
        }

        /// <summary>
        /// 依据实体类名和关系字段名更新此实体对应表的数据
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity<TRelation>(string fieldName, object fieldValue, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            // Wraps the single field and delegates to the array form with one relation key.
            return UpdateRelationEntity<TRelation>(new[] { fieldName }, new[] { fieldValue }, relationKeyName, relationKeyValue);
        }

        /// <summary>
        /// 依据实体类名和关系字段名更新此实体对应表的数据
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldNames">字段名数组</param>
        /// <param name="fieldValues">字段对应的值数组</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            // The entity type is used only for its table name; the update runs on a separate
            // script with a null entity in the event.
            TRelation objEntityBase = new TRelation();
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, objEntityBase.TableName);
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(sciptQuery.Update(fieldNames, fieldValues).Where(relationKeyName, relationKeyValue).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                sciptQuery.Clear();
                return !updateHandleArg.IsFail;
            }

            bool success = sciptQuery.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 依据表名和关系字段名更新指定的表关系数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity(string tableName, string fieldName, object fieldValue, string[] relationKeyNames, object[] relationKeyValues)
        {
            // Separate script for the caller's table: one-column SET, multi-field WHERE.
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(sciptQuery.Update(new[] { fieldName }, new[] { fieldValue }).Where(relationKeyNames, relationKeyValues).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                sciptQuery.Clear();
                return !updateHandleArg.IsFail;
            }

            bool success = sciptQuery.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 依据表名和关系字段名更新指定的表关系数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldNames">字段名数组</param>
        /// <param name="fieldValues">字段对应的值数组</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity(string tableName, string[] fieldNames, object[] fieldValues, string[] relationKeyNames, object[] relationKeyValues)
        {
            // Separate script for the caller's table with array SET and array WHERE, names and
            // values paired by position.
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(sciptQuery.Update(fieldNames, fieldValues).Where(relationKeyNames, relationKeyValues).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                sciptQuery.Clear();
                return !updateHandleArg.IsFail;
            }
            bool success = sciptQuery.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 依据表名和关系字段名更新指定的表关系数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <param name="relationKeyName">关系主键字段名</param>
        /// <param name="relationKeyValue">关系主键值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity(string tableName, string fieldName, object fieldValue, string relationKeyName, object relationKeyValue)
        {
            // Separate script for the caller's table, one column and one key.
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(sciptQuery.Update(new[] { fieldName }, new[] { fieldValue }).Where(relationKeyName, relationKeyValue).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                sciptQuery.Clear();
                return !updateHandleArg.IsFail;
            }

            bool success = sciptQuery.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 依据表名和关系字段名更新指定的表关系数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldNames">字段名数组</param>
        /// <param name="fieldValues">字段对应的值数组</param>
        /// <param name="relationKeyName">关系主键字段名</param>
        /// <param name="relationKeyValue">关系主键值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool UpdateRelationEntity(string tableName, string[] fieldNames, object[] fieldValues, string relationKeyName, object relationKeyValue)
        {
            // Separate script for the caller's table, array SET with a single-key WHERE.
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            UpdateHandleArg updateHandleArg = new UpdateHandleArg(sciptQuery.Update(fieldNames, fieldValues).Where(relationKeyName, relationKeyValue).Value, null);
            OnBeforeUpdate(updateHandleArg);
            if (updateHandleArg.Cancel)
            {
                sciptQuery.Clear();
                return !updateHandleArg.IsFail;
            }
            bool success = sciptQuery.ExecuteNonQuery();
            updateHandleArg.IsFail = !success;
            OnAfterUpdate(updateHandleArg);

            return success;
        }

        /// <summary>
        /// 依据关系主键删除记录
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool DeleteRelationEntity<TRelation>(string fieldName, object fieldValue) where TRelation : EntityBase, new()
        {
            // Delegates with equality as the comparison.
            return DeleteRelationEntity<TRelation>(fieldName, fieldValue, ScriptQuery.CompareEnum.Equal);
        }

        /// <summary>
        /// 依据关系主键删除记录
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举类</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool DeleteRelationEntity<TRelation>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // The delete runs on the shared Script with the entity's table given to From, so
            // Script.TableName stays as it was.
            DeleteHandleArg deleteHandleArg = new DeleteHandleArg(Script.Delete().From(objEntityBase.TableName).Where(fieldName, fieldValue, compareEnum).Value, null);
            OnBeforeDelete(deleteHandleArg);
            if (deleteHandleArg.Cancel)
            {
                Script.Clear();
                return !deleteHandleArg.IsFail;
            }

            bool success = Script.ExecuteNonQuery();
            deleteHandleArg.IsFail = !success;
            OnAfterDelete(deleteHandleArg);
            return success;
        }

        /// <summary>
        /// 依据关系主键删除记录
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool DeleteRelationEntity(string tableName, string fieldName, object fieldValue)
        {
            // Equality delete on a caller-named table through the shared Script.
            DeleteHandleArg deleteHandleArg = new DeleteHandleArg(Script.Delete().From(tableName).Where(fieldName, fieldValue, ScriptQuery.CompareEnum.Equal).Value, null);
            OnBeforeDelete(deleteHandleArg);
            if (deleteHandleArg.Cancel)
            {
                Script.Clear();
                return !deleteHandleArg.IsFail;
            }
            bool success = Script.ExecuteNonQuery();
            deleteHandleArg.IsFail = !success;
            OnAfterDelete(deleteHandleArg);
            return success;
        }

        /// <summary>
        /// 依据关系主键删除记录
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举类</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool DeleteRelationEntity(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            // Delete on a caller-named table with the chosen comparison; a broad comparison can
            // remove many rows.
            DeleteHandleArg deleteHandleArg = new DeleteHandleArg(Script.Delete().From(tableName).Where(fieldName, fieldValue, compareEnum).Value, null);
            OnBeforeDelete(deleteHandleArg);
            if (deleteHandleArg.Cancel)
            {
                Script.Clear();
                return !deleteHandleArg.IsFail;
            }
            bool success = Script.ExecuteNonQuery();
            deleteHandleArg.IsFail = !success;
            OnAfterDelete(deleteHandleArg);
            return success;
        }

        /// <summary>
        /// 依据关系主键删除记录
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="fieldNames">字段名数组</param>
        /// <param name="fieldValues">字段对应的值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool DeleteRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            // Multi-field equality delete on the relation entity's table.
            DeleteHandleArg deleteHandleArg = new DeleteHandleArg(Script.Delete().From(objEntityBase.TableName).Where(fieldNames, fieldValues).Value, null);
            OnBeforeDelete(deleteHandleArg);
            if (deleteHandleArg.Cancel)
            {
                Script.Clear();
                return !deleteHandleArg.IsFail;
            }
            bool success = Script.ExecuteNonQuery();
            deleteHandleArg.IsFail = !success;
            OnAfterDelete(deleteHandleArg);
            return success;
        }

        /// <summary>
        /// 依据关系主键删除记录
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldNames">字段名数组</param>
        /// <param name="fieldValues">字段对应的值数组</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool DeleteRelationEntity(string tableName, string[] fieldNames, object[] fieldValues)
        {
            // Multi-field equality delete on a caller-named table.
            DeleteHandleArg deleteHandleArg = new DeleteHandleArg(Script.Delete().From(tableName).Where(fieldNames, fieldValues).Value, null);
            OnBeforeDelete(deleteHandleArg);
            if (deleteHandleArg.Cancel)
            {
                Script.Clear();
                return !deleteHandleArg.IsFail;
            }
            bool success = Script.ExecuteNonQuery();
            deleteHandleArg.IsFail = !success;
            OnAfterDelete(deleteHandleArg);
            return success;
        }

        /// <summary>
        /// 检查指定表记录是否存在
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <param name="relationKeyName">关系主键字段名</param>
        /// <param name="relationKeyValue">关系主键值</param>
        /// <returns>true表示成功，false表示失败</returns>
        public virtual bool CheckRelationRecord(string tableName, string fieldName, object fieldValue, string relationKeyName, object relationKeyValue)
        {
            // Both conditions go into the same statement on the named table; the count decides the
            // result.
            int c = Convert.ToInt32(Script.Select().Count("*").From(tableName).Where(fieldName, fieldValue).Where(relationKeyName, relationKeyValue).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 检查指定表记录是否存在
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段对应的值</param>
        /// <param name="compareEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举类</param>
        /// <param name="relationKeyName">关系主键字段名</param>
        /// <param name="relationKeyValue">关系主键值</param>
        /// <returns>true表示成功，false表示失败</returns>
        /// <exception cref="RallaDex.Common.RallaDexException">
        /// 发生数据库访问异常时
        /// </exception>
        public virtual bool CheckRelationRecord(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string relationKeyName, object relationKeyValue)
        {
            // As above, with the first condition using compareEnum.
            int c = Convert.ToInt32(Script.Select().Count("*").From(tableName).Where(fieldName, fieldValue, compareEnum).Where(relationKeyName, relationKeyValue).GetScalar());
            return c > 0;
        }

        /// <summary>
        /// 获取关系数据表对象
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue).GetDataTable();
            // The DataTable is named after the source table. Update(DataTable) uses that name as
            // its target, so a table read here can be edited and written back through it.
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>
        /// 获取关系数据表对象
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetRelationTable(string tableName, string[] relationKeyNames, object[] relationKeyValues)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyNames, relationKeyValues).GetDataTable();
            // Named after the source table for the same write-back path.
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>
        /// 获取关系数据表对象
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue, compEnum).GetDataTable();
            // Named after the source table; the filter uses the chosen comparison.
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>
        /// 获取关系数据表对象
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
            // Sorted result, named after the source table.
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>
        /// 获取关系数据表对象
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetRelationTable(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyNames, relationKeyValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
            // Multi-field filter with sort, named after the source table.
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>
        /// 获取关系数据表对象
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue, compEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
            // Chosen comparison and sort, named after the source table.
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>
        /// 获取关系数据表对象
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <returns>数据表对象</returns>
        public virtual DataTable GetRelationTable(string tableName)
        {
            // This overload returns the table without renaming it, so its TableName is whatever
            // GetDataTable produced.
            return Script.Select().ALL().From(tableName).GetDataTable();
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列数据值第一行第一列
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>第一行第一列数据值</returns>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible
        {
            // First-row, first-column value from a named table. Null or DBNull gives
            // default(TResult), and conversion errors become RallaDexException.
            object o = Script.Select().Select(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue, compEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列数据值第一行第一列
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <returns>第一行第一列数据值</returns>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible
        {
            // Equality condition variant of the named-table scalar.
            object o = Script.Select().Select(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列数据值第一行第一列
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldNames">条件字段名</param>
        /// <param name="conditionFieldValues">条件字段值</param>
        /// <returns>第一行第一列数据值</returns>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible
        {
            // Multi-field condition variant; names and values are paired by position.
            object o = Script.Select().Select(fieldName).From(tableName).Where(conditionFieldNames, conditionFieldValues).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取第一行第一列数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>第一行第一列数据值</returns>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            // The ORDER BY chooses which row supplies the value.
            object o = Script.Select().Select(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue, compEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取第一行第一列数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>第一行第一列数据值</returns>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            // Equality condition with a sort choosing the row.
            object o = Script.Select().Select(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取第一行第一列数据值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldNames">条件字段名</param>
        /// <param name="conditionFieldValues">条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>第一行第一列数据值</returns>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            // Multi-field condition with a sort choosing the row.
            object o = Script.Select().Select(fieldName).From(tableName).Where(conditionFieldNames, conditionFieldValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列数据值第一行第一列
        /// </summary>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>第一行第一列数据值</returns>
        public object GetRelationScalar(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum)
        {
            // Untyped form: the raw scalar is returned without conversion, so callers may receive
            // null or DBNull.
            return Script.Select().Select(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue, compEnum).GetScalar();
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列数据值第一行第一列
        /// </summary>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <returns>第一行第一列数据值</returns>
        public object GetRelationScalar(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue)
        {
            // Untyped equality form; no null handling or conversion.
            return Script.Select().Select(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue).GetScalar();
        }

        /// <summary>
        /// 获取第一行第一列数据值
        /// </summary>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>第一行第一列数据值</returns>
        public object GetRelationScalar(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            // Untyped form with comparison and sort.
            return Script.Select().Select(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue, compEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
        }

        /// <summary>
        /// 获取第一行第一列数据值
        /// </summary>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>第一行第一列数据值</returns>
        public object GetRelationScalar(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            // Untyped form with an equality condition and sort.
            return Script.Select().Select(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
        }

        /// <summary>
        /// 获取第一行第一列数据值
        /// </summary>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldNames">条件字段名数组</param>
        /// <param name="conditionFieldValues">条件字段值数组</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>第一行第一列数据值</returns>
        public object GetRelationScalar(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            // Untyped form with a multi-field condition and sort.
            return Script.Select().Select(fieldName).From(tableName).Where(conditionFieldNames, conditionFieldValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetScalar();
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列数据值第一行第一列
        /// </summary>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldNames">条件字段名数组</param>
        /// <param name="conditionFieldValues">条件字段值数组</param>
        /// <returns>第一行第一列数据值</returns>
        public object GetRelationScalar(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues)
        {
            // Untyped form with a multi-field condition and no sort.
            return Script.Select().Select(fieldName).From(tableName).Where(conditionFieldNames, conditionFieldValues).GetScalar();
        }

        /// <summary>
        /// 获取指定类型的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <returns>实体类TRelation对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            // A separate ScriptQuery bound to the caller's table performs the lookup with
            // equality, leaving Script untouched.
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            return sciptQuery.GetSingle<TRelation>(relationKeyName, relationKeyValue, ScriptQuery.CompareEnum.Equal);
        }

        /// <summary>
        /// 获取指定类型的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <returns>实体类TRelation对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, objEntityBase.TableName);
            // The instance created above only supplied the table name and is replaced by the
            // lookup result, which may be null.
            objEntityBase = sciptQuery.GetSingle<TRelation>(relationKeyName, relationKeyValue, ScriptQuery.CompareEnum.Equal);
            return objEntityBase;
        }

        /// <summary>
        /// 获取关系实体指定关系字段为条件的主体实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyNames">关系字段名</param>
        /// <param name="relationKeyValues">关系字段值</param>
        /// <returns>主体实体的对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, objEntityBase.TableName);
            // Multi-field lookup through a separate script on the entity's table.
            objEntityBase = sciptQuery.GetSingle<TRelation>(relationKeyNames, relationKeyValues);
            return objEntityBase;
        }

        /// <summary>
        /// 获取关系实体指定关系字段为条件的主体实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <returns>主体实体的对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            // Multi-field lookup on a caller-named table through a separate script.
            return sciptQuery.GetSingle<TRelation>(relationKeyNames, relationKeyValues);
        }

        /// <summary>
        /// 获取指定类型的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>实体类TRelation对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, objEntityBase.TableName);
            // Equality lookup with a sort on the entity's table; the sort decides which match is
            // returned.
            return sciptQuery.GetSingle<TRelation>(relationKeyName, relationKeyValue, ScriptQuery.CompareEnum.Equal, sortFieldName, sortEnum);
        }

        /// <summary>
        /// 获取指定类型的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="cpEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>实体类TRelation对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, objEntityBase.TableName);
            // Lookup with the caller's comparison on the entity's table.
            return sciptQuery.GetSingle<TRelation>(relationKeyName, relationKeyValue, cpEnum);
        }

        /// <summary>
        /// 获取指定类型的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="cpEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>实体类TRelation对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, objEntityBase.TableName);
            // Comparison plus sort on the entity's table through a separate script.
            return sciptQuery.GetSingle<TRelation>(relationKeyName, relationKeyValue, cpEnum, sortFieldName, sortEnum);
        }

        /// <summary>
        /// 获取指定表的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>实体类TRelation对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            // Caller-named table, equality and sort.
            return sciptQuery.GetSingle<TRelation>(relationKeyName, relationKeyValue, ScriptQuery.CompareEnum.Equal, sortFieldName, sortEnum);
        }

        /// <summary>
        /// 获取指定表的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="cpEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>实体类TRelation对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum) where TRelation : EntityBase, new()
        {
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            // Caller-named table with the chosen comparison.
            return sciptQuery.GetSingle<TRelation>(relationKeyName, relationKeyValue, cpEnum);
        }

        /// <summary>
        /// 获取指定表的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="cpEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>实体类TRelation对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            // Caller-named table with comparison and sort.
            return sciptQuery.GetSingle<TRelation>(relationKeyName, relationKeyValue, cpEnum, sortFieldName, sortEnum);
        }

        /// <summary>
        /// 获取关系实体指定关系字段为条件的主体实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>主体实体的对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            TRelation objEntityBase = new TRelation();
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, objEntityBase.TableName);
            // Multi-field condition with sort on the entity's table.
            return sciptQuery.GetSingle<TRelation>(relationKeyNames, relationKeyValues, sortFieldName, sortEnum);
        }

        /// <summary>
        /// 获取指定表指定关系字段为条件的实体对象
        /// </summary>
        /// <typeparam name="TRelation">继承自DevNet.Entity.EntityBase的实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyNames">关系字段名数组</param>
        /// <param name="relationKeyValues">关系字段值数组</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>主体实体的对象</returns>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ScriptQuery sciptQuery = new ScriptQuery(DBCon, tableName);
            // Caller-named table with a multi-field condition and sort.
            return sciptQuery.GetSingle<TRelation>(relationKeyNames, relationKeyValues, sortFieldName, sortEnum);
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列满足指定条件的数值型的最大值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <returns>数据值</returns>
        public virtual TResult GetRelationMaxValue<TResult>(string fieldName, string tableName) where TResult : IConvertible
        {
            // MAX of a column in a named table; an empty table gives null or DBNull and so
            // default(TResult).
            object o = Script.Select().Max(fieldName).From(tableName).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列满足指定条件的数值型的最大值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>数据值</returns>
        public virtual TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible
        {
            // MAX on a named table with a chosen comparison.
            object o = Script.Select().Max(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue, compEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列满足指定条件的数值型的最大值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldName">条件字段名</param>
        /// <param name="conditionFieldValue">条件字段值</param>
        /// <returns>数据值</returns>
        public virtual TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible
        {
            // MAX on a named table with an equality condition.
            object o = Script.Select().Max(fieldName).From(tableName).Where(conditionFieldName, conditionFieldValue).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列满足指定条件的数值型的最大值
        /// </summary>
        /// <typeparam name="TResult">IConvertible转换接口类型</typeparam>
        /// <param name="fieldName">字段名/列数据</param>
        /// <param name="tableName">数据表名</param>
        /// <param name="conditionFieldNames">条件字段名</param>
        /// <param name="conditionFieldValues">条件字段值</param>
        /// <returns>数据值</returns>
        public virtual TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible
        {
            // MAX on a named table with a multi-field condition.
            object o = Script.Select().Max(fieldName).From(tableName).Where(conditionFieldNames, conditionFieldValues).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return default(TResult);
                }
                return (TResult)Convert.ChangeType(o, typeof(TResult));
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据表的记录数
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <returns>返回的记录数</returns>
        public virtual int GetRelationRecordCount(string tableName, string fieldName, object fieldValue)
        {
            // COUNT(*) on a named table; null or DBNull maps to 0.
            object o = Script.Select().Count("*").From(tableName).Where(fieldName, fieldValue).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return 0;
                }
                return Convert.ToInt32(o);
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }

        }

        /// <summary>
        /// 获取关系数据表的记录数
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="fieldValue">条件字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>返回的记录数</returns>
        public virtual int GetRelationRecordCount(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compEnum)
        {
            // Count on a named table with a chosen comparison.
            object o = Script.Select().Count("*").From(tableName).Where(fieldName, fieldValue, compEnum).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return 0;
                }
                return Convert.ToInt32(o);
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据表的记录数
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="fieldNames">条件字段名数组</param>
        /// <param name="fieldValues">条件字段值数组</param>
        /// <returns>返回的记录数</returns>
        public virtual int GetRelationRecordCount(string tableName, string[] fieldNames, object[] fieldValues)
        {
            // Count on a named table with a multi-field condition.
            object o = Script.Select().Count("*").From(tableName).Where(fieldNames, fieldValues).GetScalar();
            try
            {
                if (o is DBNull || o == null)
                {
                    return 0;
                }
                return Convert.ToInt32(o);
            }
            catch (Exception exp)
            {
                throw new RallaDexException(ExceptionMethodType.Method, "方法执行不正确" + exp.Message, exp.Source);
            }
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列满足指定条件的数据行
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <returns>数据值</returns>
        public DataRow GetRelationRow(string tableName, string relationKeyName, object relationKeyValue)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue).GetDataTable();
            dt.TableName = tableName;
            // The first row is returned, still attached to its DataTable, or null when nothing
            // matched.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列满足指定条件的数据行
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyNames">关系字段名</param>
        /// <param name="relationKeyValues">关系字段值</param>
        /// <returns>数据值</returns>
        public DataRow GetRelationRow(string tableName, string[] relationKeyNames, object[] relationKeyValues)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyNames, relationKeyValues).GetDataTable();
            dt.TableName = tableName;
            // Multi-field form; first row or null.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 获取关系数据库表的数据指定列满足指定条件的数据行
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <returns>数据值</returns>
        public DataRow GetRelationRow(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue, compEnum).GetDataTable();
            dt.TableName = tableName;
            // Chosen comparison; first row or null.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>满足条件的数据行</returns>
        public DataRow GetRelationRow(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
            dt.TableName = tableName;
            // The sort decides which row comes first; null when nothing matched.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyNames">关系字段名</param>
        /// <param name="relationKeyValues">关系字段值</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>满足条件的数据行</returns>
        public DataRow GetRelationRow(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyNames, relationKeyValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
            dt.TableName = tableName;
            // Multi-field condition with sort; first row or null.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 获取第一的数据值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="relationKeyName">关系字段名</param>
        /// <param name="relationKeyValue">关系字段值</param>
        /// <param name="compEnum">RallaDex.DBAccess.ScriptQuery.CompareEnum枚举</param>
        /// <param name="sortFieldName">排序字段名</param>
        /// <param name="sortEnum">排序方式，RallaDex.DBAccess.ScriptQuery.SortEnum枚举</param>
        /// <returns>满足条件的数据行</returns>
        public DataRow GetRelationRow(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            DataTable dt = Script.Select().ALL().From(tableName).Where(relationKeyName, relationKeyValue, compEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
            dt.TableName = tableName;
            // Comparison and sort; first row or null.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        #endregion

        #region "类对象回收等处理函数"

        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Dispose()
        {
            try
            {
                if (con != null)
                {
                    // Disposes the connection owned by this instance, whether it was created
                    // lazily or assigned through DBCon.
                    con.Dispose();
                }
                con = null;
                if (scriptQuery != null)
                {
                    // Clears the pending statement before dropping the script. Both references are
                    // nulled, so a later use of DBCon or Script creates a new connection and
                    // script.
                    scriptQuery.Clear();
                }
                scriptQuery = null;
            }
            catch
            {
                // If disposal throws, the exception is swallowed and the references are still
                // dropped, so Dispose completes and the object is reset the same way.
                con = null;
                scriptQuery = null;
            }
            // Resets KeepConnection, so a connection created lazily after Dispose is not opened
            // automatically.
            keepConn = false;
            GC.SuppressFinalize(this);
        }
        #endregion

        #region "成员属性及变量"

        /// <summary>
        /// 脚本查询帮助类对象
        /// </summary>
        protected ScriptQuery scriptQuery = null;
        /// <summary>
        /// 连接对象
        /// </summary>
        protected DBConnect con = null;
        /// <summary>
        /// 是否保持数据库连接不释放，如果不自动释放连接请设置该参数
        /// </summary>
        protected bool keepConn = false;

        /// <summary>
        /// Cache for the clone factory, created on the first Clone call and kept per instance.
        /// </summary>
        private ObjectFactory<object> cloneFactory;

        #endregion
    }
}
