/*
 * Copies data between ADO.NET results and objects in two styles. One style works for any class: it
 * matches public property names against column or parameter names and sets values through
 * PropertyInfo. The other works for EntityBase types: it resolves names to positions with
 * GetIdxByField and reads or writes NFieldValues. In that style, the list builders compute the
 * column-to-field map once per result set and reuse it for every row. In both styles a DBNull
 * column leaves the target's current value untouched, and a null value headed for a parameter is
 * sent as DBNull.Value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using RallaDex.Entity;
using System.Runtime.CompilerServices;


namespace RallaDex.DBAccess
{
    public static class DBHelper
    {
        #region Dal

        /// <summary>
        ///  Table转为 泛型
        /// </summary>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> GetObjList<T>(DataTable table) where T : class, new()
        {
            if (table == null)
                throw new ArgumentNullException("table", "数据表不存在！");

            List<T> list = new List<T>();

            T defEntity;

            foreach (DataRow dr in table.Rows)
            {
                // Each row gets a fresh object filled by SetObjByRow, so rows share no state.
                defEntity = System.Activator.CreateInstance(typeof(T)) as T;
                SetObjByRow(defEntity, dr);
                list.Add(defEntity);
            }
            return list;
        }


        /// <summary>
        /// IDataReader 转 泛型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbRead"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> GetObjList<T>(IDataReader dbRead) where T : class, new()
        {
            if (dbRead == null)
                throw new ArgumentNullException("dbRead", "本对象不能为空！");
            List<T> list = new List<T>();
            // Consumes the reader from its current position to the end; the reader is not closed
            // or disposed here, so the caller still owns it.
            while (dbRead.Read())
            {
                T defEntity = System.Activator.CreateInstance(typeof(T)) as T;
                SetObjByRead(defEntity, dbRead);
                list.Add(defEntity);
            }
            return list;
        }
        #endregion 

        #region Dao

        /// <summary>
        /// 将类属性值赋给 IDataParameter[]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objEntity"></param>
        /// <param name="parameter"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetParamsByObj<T>(T objEntity, params IDbDataParameter[] parameter) where T : class
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            // A null entity is ignored rather than rejected, so every parameter keeps the value it
            // already had.
            if (objEntity != null)
            {
                PropertyInfo[] dPropertyInfo = objEntity.GetType().GetProperties();
                string pName;
                foreach (IDbDataParameter param in parameter)
                {
                    // ReturnValue parameters are filled by the database, so they never get a
                    // property value.
                    if (param.Direction != ParameterDirection.ReturnValue)
                    {
                        // Only one leading prefix character is stripped, so "@UserId" matches a
                        // property named UserId, userid or USERID.
                        pName = param.ParameterName;
                        //去掉数据库在参数前标识的@、:、?
                        if (pName.StartsWith("@") || pName.StartsWith(":") || pName.StartsWith("?"))
                        {
                            pName = pName.Substring(1);//pName去掉第一个字符型
                        }
                        // The first property whose name matches case-insensitively wins; a
                        // parameter with no matching property keeps its existing value.
                        foreach (PropertyInfo pInfo in dPropertyInfo)
                        {
                            if (pInfo.Name.Equals(pName, System.StringComparison.OrdinalIgnoreCase))
                            {
                                try
                                {
                                    param.Value = pInfo.GetValue(objEntity, null);
                                }
                                catch (Exception e)
                                {
                                    throw new Exception("属性赋值错误，" + param.ParameterName + "<=参数 不能赋值给" + pInfo.Name + "属性。" + e.Message, e);
                                }

                                // ADO.NET passes SQL NULL as DBNull.Value, not null, so a null
                                // property value is replaced.
                                if (param.Value == null)
                                    param.Value = DBNull.Value;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 读取结果集，copy到类属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objEntity"></param>
        /// <param name="dbRead"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetObjByRead<T>(T objEntity, IDataReader dbRead) where T : class
        {
            if (objEntity == null)
                throw new ArgumentNullException("objEntity");
            if (dbRead == null)
                throw new ArgumentNullException("dbRead");

            // Works only on the reader's current row, so Read must already have returned true; for
            // each column, the properties are scanned for the first case-insensitive name match.
            PropertyInfo[] dPropertyInfo = objEntity.GetType().GetProperties();
            int i = 0;
            for (int count = dbRead.FieldCount; i < count; i++)
            {
                // NULL columns are skipped, so the property keeps whatever value it already had.
                if (!dbRead.IsDBNull(i))
                {
                    foreach (PropertyInfo pInfo in dPropertyInfo)
                    {
                        if (pInfo.Name.Equals(dbRead.GetName(i), System.StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                // The value is assigned as the reader returns it, with no
                                // conversion here; a property that cannot accept it throws, and
                                // the wrapped exception names the property and the column.
                                pInfo.SetValue(objEntity, dbRead[i], null);
                            }
                            catch (Exception e)
                            {
                                throw new Exception("属性赋值错误，" + pInfo.Name + "属性 不能赋值给<=" + dbRead.GetName(i) + "字段。" + e.Message, e);
                            }
                            break;
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetObjByRow<T>(T objEntity, DataRow dataRow) where T : class
        {
            if (objEntity == null)
                throw new ArgumentNullException("objEntity");
            if (dataRow == null)
                throw new ArgumentNullException("dataRow");

            PropertyInfo[] dPropertyInfo = objEntity.GetType().GetProperties();
            int i = -1;
            // Unlike SetObjByRead, this walks the properties and looks each one up as a column, so
            // properties without a column and columns without a property are both ignored.
            foreach (PropertyInfo pInfo in dPropertyInfo)
            {
                i = dataRow.Table.Columns.IndexOf(pInfo.Name);
                if (i < 0)
                    continue;

                // DBNull cells are skipped, so the property keeps its current value.
                if (!(dataRow[i] is DBNull))
                {
                    try
                    {
                        pInfo.SetValue(objEntity, dataRow[i], null);
                    }
                    catch (Exception e)
                    {
                        throw new Exception("属性赋值错误，" + pInfo.Name + "属性 不能赋值给" + pInfo.Name + "字段。" + e.Message, e);
                    }
                }
            }
        }
        #endregion


        #region App

        /// <summary>
        ///  Table转为 泛型
        /// </summary>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> GetEntityList<T>(DataTable table) where T : EntityBase, new()
        {
            if (table == null)
                throw new ArgumentNullException("table", "数据表不存在！");

            List<T> list = new List<T>();
            // Returns early so that no prototype entity is created for an empty table.
            if (table.Rows.Count == 0)
                return list;
            // One prototype entity is created and its field map is built once from the table's
            // columns; the map is then reused for every row instead of resolving names again per
            // row.
            T objEntity = System.Activator.CreateInstance(typeof(T)) as T;
            Dictionary<int, int> entityFieldMaptableField = GetEntityFiledMap(objEntity, table);
            T objNotEntity;
            foreach (DataRow dr in table.Rows)
            {
                // Each row gets its own entity from the prototype's CreateEntity. When that entity
                // has no FieldList, the prototype is copied into it with CopyTo before the row
                // values are applied.
                objNotEntity = objEntity.CreateEntity<T>(true);
                if (objNotEntity.FieldList == null || objNotEntity.FieldList.Length == 0)
                    objEntity.CopyTo(objNotEntity, true);
                SetEntityByRow(objNotEntity, dr, entityFieldMaptableField);
                list.Add(objNotEntity);
            }
            return list;
        }


        /// <summary>
        /// IDataReader 转 泛型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbRead"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> GetEntityList<T>(IDataReader dbRead) where T : EntityBase, new()
        {
            if (dbRead == null)
                throw new ArgumentNullException("dbRead", "本对象不能为空！");
            List<T> list = new List<T>();
            // The first Read decides whether any rows exist, so the prototype and map are built
            // only for a non-empty reader. The do/while then handles that already-read row before
            // reading more, so no row is skipped, and an empty reader yields an empty list.
            if (dbRead.Read())
            {
                T objEntity = System.Activator.CreateInstance(typeof(T)) as T;
                Dictionary<int, int> entityFieldMaptableField = GetEntityFiledMap(objEntity, dbRead);
                T objNotEntity;
                do
                {
                    objNotEntity = objEntity.CreateEntity<T>(true);
                    if (objNotEntity.FieldList == null || objNotEntity.FieldList.Length == 0)
                        objEntity.CopyTo(objNotEntity, true);
                    SetEntityByRead(objNotEntity, dbRead, entityFieldMaptableField);
                    list.Add(objNotEntity);
                } while (dbRead.Read());
            }
            return list;
        }
        #endregion 

        #region Dao

        /// <summary>
        /// 将实体字段值赋给 IDataParameter[]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objEntity"></param>
        /// <param name="parameter"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetParamsByEntity<T>(T objEntity, params IDbDataParameter[] parameter) where T : EntityBase
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");
            // Unlike SetParamsByObj, a null entity throws here.
            if (objEntity == null)
                throw new ArgumentNullException("objEntity");

            int fieldIndex;
            string pName;
            foreach (IDbDataParameter param in parameter)
            {
                if (param.Direction != ParameterDirection.ReturnValue)
                {
                    pName = param.ParameterName;
                    //去掉数据库在参数前标识的@、:、?
                    if (pName.StartsWith("@") || pName.StartsWith(":") || pName.StartsWith("?"))
                        pName = pName.Substring(1);//pName去掉第一个字符型
                    // A negative index means the entity has no field of that name, so the
                    // parameter keeps its value; a null field value is sent as DBNull.Value.
                    fieldIndex = objEntity.GetIdxByField(pName);
                    if (fieldIndex >= 0)
                        param.Value = objEntity.NFieldValues[fieldIndex] ?? DBNull.Value;
                }
            }
        }
        /// <summary>
        /// 读取结果集，copy到类属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objEntity"></param>
        /// <param name="dbRead"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityByRead<T>(T objEntity, IDataReader dbRead) where T : EntityBase
        {
            if (objEntity == null)
                throw new ArgumentNullException("objEntity");
            if (dbRead == null)
                throw new ArgumentNullException("dbRead");
            // Passing a null map makes the private overload build one for this single call,
            // whereas the list builders pass one shared map.
            SetEntityByRead(objEntity, dbRead, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityByRow<T>(T objEntity, DataRow dataRow) where T : EntityBase
        {
            if (objEntity == null)
                throw new ArgumentNullException("objEntity");
            if (dataRow == null)
                throw new ArgumentNullException("dataRow");
            // The map is built from the row's table on each call, which suits one row but repeats
            // the name lookups if called for many rows.
            SetEntityByRow(objEntity, dataRow, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetEntityByRow<T>(T objEntity, DataRow dataRow, Dictionary<int, int> entityFieldMaptableField) where T : EntityBase
        {
            // Map keys are entity field indexes and map values are column indexes, as built by
            // GetEntityFiledMap.
            if (entityFieldMaptableField == null)
                entityFieldMaptableField = GetEntityFiledMap(objEntity, dataRow.Table);
            object tempValue;
            foreach (KeyValuePair<int, int> item in entityFieldMaptableField)
            {
                tempValue = dataRow[item.Value];
                // DBNull cells are skipped, so the field keeps its prior value, such as one copied
                // from the prototype in GetEntityList.
                if (!(tempValue is DBNull))
                    objEntity.NFieldValues[item.Key] = tempValue;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetEntityByRead<T>(T objEntity, IDataReader dbRead, Dictionary<int, int> entityFiledMaptableFiled) where T : EntityBase
        {
            // The reader must be positioned on a row; when no map is given, one is built from the
            // reader's column names.
            if (entityFiledMaptableFiled == null)
                entityFiledMaptableFiled = GetEntityFiledMap(objEntity, dbRead);
            object tempValue;
            foreach (KeyValuePair<int, int> item in entityFiledMaptableFiled)
            {
                tempValue = dbRead[item.Value];
                if (!(tempValue is DBNull))
                    objEntity.NFieldValues[item.Key] = tempValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Dictionary<int, int> GetEntityFiledMap<T>(T objEntity, DataTable table) where T : EntityBase
        {
            // For example, columns [Id, Name, Extra], where GetIdxByField gives Name 0, Id 1 and
            // Extra -1, produce the map {1→0, 0→1}, and Extra is dropped.
            Dictionary<int, int> entityFieldMaptableField = new Dictionary<int, int>();
            int entityFieldIdx;
            for (int i = 0; i < table.Columns.Count; i++)
            {
                entityFieldIdx = objEntity.GetIdxByField(table.Columns[i].ColumnName);
                // If two columns resolve to the same entity field, Dictionary.Add throws
                // ArgumentException.
                if (entityFieldIdx > -1)
                    entityFieldMaptableField.Add(entityFieldIdx, i);
            }
            return entityFieldMaptableField;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Dictionary<int, int> GetEntityFiledMap<T>(T objEntity, IDataReader dbRead) where T : EntityBase
        {
            // Builds the same mapping as the DataTable overload, using the reader's column names
            // in ordinal order.
            Dictionary<int, int> entityFieldMaptableField = new Dictionary<int, int>();
            int entityFieldIdx;
            for (int i = 0; i < dbRead.FieldCount; i++)
            {
                entityFieldIdx = objEntity.GetIdxByField(dbRead.GetName(i));
                // A reader can return duplicate column names, for example from a join; when two of
                // them resolve to the same field, Add throws ArgumentException.
                if (entityFieldIdx > -1)
                    entityFieldMaptableField.Add(entityFieldIdx, i);
            }
            return entityFieldMaptableField;
        }
        #endregion


    }
}
