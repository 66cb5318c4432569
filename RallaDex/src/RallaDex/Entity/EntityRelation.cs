/*
 * Links a main entity table to a child entity table through key-name arrays paired by index, so
 * MainKeys[i] matches ChildKeys[i]. CreateChildEntityTable passes this relation and a current
 * entity to the main table's GetChildEntityTableByEntity. The two filter builders turn one side's
 * key values into an "and"-joined equality string over the other side's column names. The string
 * quoting follows the target table's schema types when it has them. Keys and tables are plain
 * settable properties, so their consistency is checked again each time a filter is built.
 */
using System;
using System.Data.SqlTypes;

using RallaDex.Handle;

namespace RallaDex.Entity
{
    /// <summary>
    /// 实体间关系类。
    /// </summary>
    [Serializable]

    public class EntityRelation<T> where T : EntityBase, new()
    {
        public EntityRelation(string relationName, EntityTable<T> mainEntityTable, string[] mainKeys, EntityTable<EntityBase> childEntityTable, string[] childKeys)
        {
            // Keys are matched by position, so arrays of different lengths are rejected before any
            // field is stored.
            if (mainKeys.Length != childKeys.Length)
            {
                throw new Exception("主键{0}和子键{1}必须相等");
            }
            this.relationName = relationName;
            this.mainEntityTable = mainEntityTable;
            this.childEntityTable = childEntityTable;
            this.mainKeys = mainKeys;
            this.childKeys = childKeys;
        }

        /// <summary>
        /// Wrapping each name in a one-element array gives equal lengths by construction, so no
        /// length check is made here.
        /// </summary>
        public EntityRelation(string relationName, EntityTable<T> mainEntityTable, string mainKey, EntityTable<EntityBase> childEntityTable, string childKey)
        {
            this.relationName = relationName;
            this.mainEntityTable = mainEntityTable;
            this.childEntityTable = childEntityTable;
            this.mainKeys = new string[] { mainKey };
            this.childKeys = new string[] { childKey };
        }


        /// <summary>
        /// Keys and tables stay null until their properties are set, so they must be assigned
        /// before a child table or filter is requested.
        /// </summary>
        public EntityRelation()
        {
        }

        /// <summary>
        /// RelationPropertyDescriptor passes this name to its base constructor as the property
        /// name.
        /// </summary>
        string relationName = "";
        public string RelationName
        {
            get { return relationName; }
            set { relationName = value; }
        }

        string[] mainKeys;
        public string[] MainKeys
        {
            get { return mainKeys; }
            set { mainKeys = value; }
        }
        string[] childKeys;
        public string[] ChildKeys
        {
            get { return childKeys; }
            set { childKeys = value; }
        }


        EntityTable<T> mainEntityTable;
        public EntityTable<T> MainEntityTable
        {
            get { return mainEntityTable; }
            set { mainEntityTable = value; }
        }

        /// <summary>
        /// The child side is typed as EntityTable&lt;EntityBase&gt;, not a second generic
        /// parameter, so one relation type serves any child entity type.
        /// </summary>
        EntityTable<EntityBase> childEntityTable;
        public EntityTable<EntityBase> ChildEntityTable
        {
            get { return childEntityTable; }
            set { childEntityTable = value; }
        }

        /// <summary>
        /// 通过当前实体创建子实体表格
        /// </summary>
        /// <param name="currentEntity">当前实体</param>
        /// <returns>返回当前实体对应的子实体表格</returns>
        public EntityTable<EntityBase> CreateChildEntityTable(T currentEntity)
        {
            if (currentEntity == null)
            {
                return null;
            }
            if (this.MainEntityTable == null)
            {
                throw new Exception("在关系中的属性MainEntityTable不能为空");
            }
            // The main table builds the child table; it receives this relation together with the
            // entity.
            return this.MainEntityTable.GetChildEntityTableByEntity(this, currentEntity);
        }

        #region GetFilter
        /// <summary>
        /// 根据子实体生成主实体表的过滤条件
        /// </summary>
        /// <param name="c">实体</param>
        internal string BuildMainKeyFilter(EntityBase c)
        {
            if (c == null)
            {
                return "";
            }
            // These checks repeat because the properties can be reassigned after construction and
            // the single-key constructor skips the length check.
            if (this.MainKeys.Length == 0 || this.ChildKeys.Length == 0)
            {
                throw new Exception("主键{0}和子键{1}必须有值");
            }
            if (this.MainKeys.Length != this.ChildKeys.Length)
            {
                throw new Exception("主键{0}和子键{1}数目必须相等");
            }
            string result = "";
            for (int i = 0; i < MainKeys.Length; i++)
            {
                if (result != "")
                {
                    result += " and ";
                }
                // The value comes from the child entity's ChildKeys[i] but is written under the
                // main column name MainKeys[i]. For example, with keys
                // {"Id","Code"}/{"OrderId","OrderCode"} and child values 5 and A'B, where Code is
                // a string, the result is Id=5 and Code='A''B'.
                object value = c[ChildKeys[i]];
                EntityBase schemaEntity = this.MainEntityTable.SchemaEntity;
                bool isString = true;
                // The declared schema type wins when the main table's schema has field types and
                // the key is found. Otherwise the runtime type of the value decides quoting.
                if (schemaEntity != null && schemaEntity.FieldDefineTypes != null && schemaEntity.FieldDefineTypes.Length > 0)
                {
                    int fieldIndex = schemaEntity.GetFieldIndex(this.MainKeys[i]);
                    if (fieldIndex >= 0 && schemaEntity.FieldDefineTypes.Length >= fieldIndex)
                    {
                        isString = schemaEntity.FieldDefineTypes[fieldIndex] == typeof(String);
                    }
                    else
                    {
                        isString = (value is string);
                    }
                }
                else
                {
                    isString = value is string;
                }
                if (isString)
                {
                    // Doubling single quotes keeps a value like A'B inside one literal: 'A''B'.
                    result = result + this.MainKeys[i] + "='" + value.ToString().Replace("'", "''") + "'";
                }
                else
                {
                    // Non-string values are inserted unquoted through ToString, so their text form
                    // must be valid in the filter syntax.
                    result = result + this.MainKeys[i] + "=" + value.ToString() + "";
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors BuildMainKeyFilter in the other direction. It reads the main entity's MainKeys
        /// values and writes them under ChildKeys names, so the result selects child rows.
        /// </summary>
        internal string BuildChildKeyFilter(T currentEntity)
        {
            if (currentEntity == null)
            {
                return "";
            }
            if (this.MainKeys.Length == 0 || this.ChildKeys.Length == 0)
            {
                throw new Exception("主键{0}和子键{1}必须有值");
            }
            if (this.MainKeys.Length != this.ChildKeys.Length)
            {
                throw new Exception("主键{0}和子键{1}数目必须相等");
            }
            string result = "";
            for (int i = 0; i < ChildKeys.Length; i++)
            {
                if (result != "")
                {
                    result += " and ";
                }
                object value = currentEntity[MainKeys[i]];
                // The child table's schema is used because the filter names child columns.
                EntityBase schemaEntity = this.ChildEntityTable.SchemaEntity;
                bool isString = true;
                if (schemaEntity != null && schemaEntity.FieldDefineTypes != null && schemaEntity.FieldDefineTypes.Length > 0)
                {
                    int fieldIndex = schemaEntity.GetFieldIndex(this.ChildKeys[i]);
                    if (fieldIndex >= 0 && schemaEntity.FieldDefineTypes.Length >= fieldIndex)
                    {
                        isString = schemaEntity.FieldDefineTypes[fieldIndex] == typeof(String);
                    }
                    else
                    {
                        isString = (value is string);
                    }
                }
                else
                {
                    isString = value is string;
                }
                if (isString)
                {
                    // Value 7 for Id with a non-string OrderId field gives OrderId=7, while a
                    // string field gives OrderId='7'.
                    result = result + this.ChildKeys[i] + "='" + value.ToString().Replace("'", "''") + "'";
                }
                else
                {
                    result = result + this.ChildKeys[i] + "=" + value.ToString() + "";
                }
            }
            return result;
        }
        #endregion




    }
}
