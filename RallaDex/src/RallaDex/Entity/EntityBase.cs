/*
 * Holds one table row as three parallel arrays read at the same index: names in FieldList, types
 * in FieldDefineTypes and values in NFieldValues. Subclasses also set the table name, the key
 * fields and an identity field. Name lookups ignore case and go through GetFieldIndex, while the
 * indexer and SetAttribute throw for unknown names. The copying helpers keep the schema arrays
 * shared but give each copy its own values array. Each persistence method opens a data manager
 * from DBFactory, uses it for one call and disposes it.
 */
using System;
using System.Data;
using RallaDex.DBAccess;

namespace RallaDex.Entity
{
    /// <summary>
    /// 实体类的基类：字段名、字段类型和字段值按同一下标存放
    /// 子类在构造函数中设置 TableName、PrimaryKeyFields、AutoIncrements、FieldList、FieldDefineTypes 和 NFieldValues
    /// </summary>
    [Serializable]
    public class EntityBase : IEntityBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EntityBase()
        {
        }

        private string[] primaryKeyFields = new string[0];

        /// <summary>
        /// 数据表名
        /// </summary>
        public virtual string TableName { get; set; }

        /// <summary>
        /// 主键字段名数组，没有主键时为空数组
        /// </summary>
        public virtual string[] PrimaryKeyFields
        {
            get { return primaryKeyFields; }
            // A null assignment is stored as an empty array, so KeyValues can read Length without
            // a null check.
            set { primaryKeyFields = value ?? new string[0]; }
        }

        /// <summary>
        /// 自动增长字段名，没有时为null
        /// </summary>
        public virtual string AutoIncrements { get; set; }

        /// <summary>
        /// 字段名数组
        /// </summary>
        public string[] FieldList { get; set; }

        /// <summary>
        /// 字段类型数组，与FieldList下标对应
        /// </summary>
        public Type[] FieldDefineTypes { get; set; }

        /// <summary>
        /// 字段值数组，与FieldList下标对应
        /// </summary>
        public object[] NFieldValues { get; set; }

        /// <summary>
        /// 按字段名读写字段值
        /// </summary>
        public object this[string fieldName]
        {
            // Unknown names throw ArgumentException instead of returning null, so a missing field
            // is not mistaken for a NULL value.
            get { return NFieldValues[IndexOrThrow(fieldName)]; }
            set { NFieldValues[IndexOrThrow(fieldName)] = value; }
        }

        /// <summary>
        /// 字段名对应的下标（不区分大小写），找不到时为-1
        /// </summary>
        public int GetFieldIndex(string fieldName)
        {
            if (FieldList == null || fieldName == null)
                return -1;
            for (int i = 0; i < FieldList.Length; i++)
            {
                // Linear and case-insensitive, so "userid" matches "UserId"; if names repeat, the
                // first match wins.
                if (fieldName.Equals(FieldList[i], StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 同GetFieldIndex
        /// </summary>
        public int GetIdxByField(string fieldName)
        {
            return GetFieldIndex(fieldName);
        }

        private int IndexOrThrow(string fieldName)
        {
            int idx = GetFieldIndex(fieldName);
            if (idx < 0)
                throw new ArgumentException("实体" + GetType().Name + "没有字段" + fieldName, "fieldName");
            return idx;
        }

        /// <summary>
        /// 设置字段值，值按FieldDefineTypes中的类型转换
        /// </summary>
        public void SetAttribute(string fieldName, object value)
        {
            int idx = IndexOrThrow(fieldName);
            // Conversion is skipped for null and DBNull, and when no type is recorded for this
            // index, so those values are stored as given.
            if (value != null && !(value is DBNull) && FieldDefineTypes != null && idx < FieldDefineTypes.Length && FieldDefineTypes[idx] != null)
            {
                // Nullable types convert to their underlying type, so int? with "42" stores 42.
                // Convert.ChangeType throws when the value cannot become that type.
                Type type = Nullable.GetUnderlyingType(FieldDefineTypes[idx]) ?? FieldDefineTypes[idx];
                value = Convert.ChangeType(value, type);
            }
            NFieldValues[idx] = value;
        }

        /// <summary>
        /// 创建一个同类实体
        /// </summary>
        /// <param name="isCopyValue">是否复制本实体的字段值</param>
        public T CreateEntity<T>(bool isCopyValue) where T : EntityBase, new()
        {
            T entity = new T();
            // Values are copied only when the new entity's values array exists and has the same
            // length. The copy is shallow, so reference-type values are shared.
            if (isCopyValue && NFieldValues != null && entity.NFieldValues != null && entity.NFieldValues.Length == NFieldValues.Length)
                Array.Copy(NFieldValues, entity.NFieldValues, NFieldValues.Length);
            return entity;
        }

        /// <summary>
        /// 把本实体的字段值复制到目标实体
        /// </summary>
        /// <param name="target">目标实体</param>
        /// <param name="isCopySchema">是否同时复制表名、主键、自动增长字段和字段定义</param>
        public void CopyTo(EntityBase target, bool isCopySchema)
        {
            // The schema arrays are assigned by reference, so target shares them with this entity.
            if (isCopySchema)
            {
                target.TableName = TableName;
                target.PrimaryKeyFields = PrimaryKeyFields;
                target.AutoIncrements = AutoIncrements;
                target.FieldList = FieldList;
                target.FieldDefineTypes = FieldDefineTypes;
            }
            // Only the values array is cloned, shallowly, so setting a value in one entity does
            // not change the other.
            target.NFieldValues = NFieldValues == null ? null : (object[])NFieldValues.Clone();
        }

        /// <summary>
        /// 克隆实体，字段值数组不与本实体共用
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone keeps the runtime subclass type but shares every array; CopyTo then
            // gives the clone its own values array.
            EntityBase entity = (EntityBase)MemberwiseClone();
            CopyTo(entity, false);
            return entity;
        }

        /// <summary>
        /// 插入本实体
        /// </summary>
        public virtual bool Insert()
        {
            using (IDataAccess da = DBFactory.GetDataManager())
            {
                return da.Insert(this);
            }
        }

        /// <summary>
        /// 按主键更新本实体
        /// </summary>
        public virtual bool Update()
        {
            using (IDataAccess da = DBFactory.GetDataManager())
            {
                return da.Update(this);
            }
        }

        /// <summary>
        /// 按主键删除本实体
        /// </summary>
        public virtual bool Delete()
        {
            using (IDataAccess da = DBFactory.GetDataManager())
            {
                // Points the manager at this entity's table; the key values follow
                // PrimaryKeyFields order.
                da.TableName = TableName;
                return da.Delete(PrimaryKeyFields, KeyValues());
            }
        }

        /// <summary>
        /// 按主键读取实体，没有记录时为null
        /// </summary>
        public virtual IEntityBase GetSingle()
        {
            using (IDataAccess da = DBFactory.GetDataManager())
            {
                da.TableName = TableName;
                DataTable dt = da.GetTable(PrimaryKeyFields, KeyValues());
                if (dt.Rows.Count == 0)
                    return null;
                // The row is written into a clone that keeps this entity's type and schema, so
                // this instance stays unchanged.
                EntityBase entity = (EntityBase)Clone();
                DBHelper.SetEntityByRow(entity, dt.Rows[0]);
                return entity;
            }
        }

        private object[] KeyValues()
        {
            // Each key is read through the indexer, so a key name missing from FieldList throws
            // ArgumentException.
            object[] ids = new object[PrimaryKeyFields.Length];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = this[PrimaryKeyFields[i]];
            return ids;
        }
    }
}
