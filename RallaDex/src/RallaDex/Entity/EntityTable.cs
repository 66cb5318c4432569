/*
 * Wraps a list of entities as a bindable table that also carries a table name and an optional
 * schema entity. GetChildEntityTableByEntity takes a relation's child table, keeps only the rows
 * whose child key matches the given parent entity, and returns them as a new table with the same
 * name and schema.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RallaDex.Entity.Filter;

namespace RallaDex.Entity
{
    /// <summary>
    /// 实体表：可绑定的实体集合。
    /// </summary>
    /// <typeparam name="T">实体类</typeparam>
    [Serializable]
    public class EntityTable<T> : BindingList<T> where T : EntityBase, new()
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EntityTable()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityList">表中的实体，表直接使用此集合</param>
        public EntityTable(IList<T> entityList)
            : base(entityList)
        {
        }

        string entityTableName = "";
        /// <summary>
        /// 实体表名
        /// </summary>
        public string EntityTableName
        {
            get { return entityTableName; }
            set { entityTableName = value; }
        }

        EntityBase schemaEntity;
        /// <summary>
        /// 说明表中字段（FieldList、FieldDefineTypes）的实体，可为空
        /// </summary>
        public EntityBase SchemaEntity
        {
            get { return schemaEntity; }
            set { schemaEntity = value; }
        }

        /// <summary>
        /// 通过关系和主实体取得子实体表：关系的子表中子键与主实体主键值相等的实体
        /// </summary>
        /// <param name="relation">实体关系，本表为其主表</param>
        /// <param name="currentEntity">主实体</param>
        /// <returns>子实体表</returns>
        public EntityTable<EntityBase> GetChildEntityTableByEntity(EntityRelation<T> relation, T currentEntity)
        {
            EntityTable<EntityBase> childTable = relation.ChildEntityTable;
            FilterExpression<EntityBase> filter = new FilterExpression<EntityBase>(childTable, relation.BuildChildKeyFilter(currentEntity));
            // BindingList uses the list it is given as its backing store, so the result wraps the
            // filtered list itself rather than a copy of it.
            EntityTable<EntityBase> result = new EntityTable<EntityBase>(filter.GetFilterList());
            // Copying the name and schema lets the result describe the same fields as the child
            // table it came from.
            result.EntityTableName = childTable.EntityTableName;
            result.SchemaEntity = childTable.SchemaEntity;
            return result;
        }
    }
}
