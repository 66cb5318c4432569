/*
 * Builds one SQL statement at a time in a StringBuilder through chained calls and runs it through
 * DBConnect. Every condition and field value is sent as a command parameter, while table and field
 * names go into the text as given. Parameters are added to a single lazily created command as the
 * text grows, so their names follow the order of the calls. The select list waits until From
 * writes it, and flags track whether WHERE and ORDER BY were already written. Each execution
 * method clears the statement, the command and the paging settings in a finally block, whether or
 * not the call succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using RallaDex.Entity;

namespace RallaDex.DBAccess
{
    /// <summary>
    /// 脚本查询类：按链式调用拼出SQL语句并执行，条件和字段的值都作为命令参数传入
    /// <para>例如 Select().ALL().From().Where("Id", 5).AddOrderBy().OrderBy("Name", SortEnum.asc).GetDataTable()</para>
    /// <para>语句在执行（ExecuteNonQuery、GetScalar、GetDataTable等）或Clear()后清空</para>
    /// </summary>
    public class ScriptQuery
    {
        /// <summary>
        /// 排序方式
        /// </summary>
        public enum SortEnum
        {
            asc,
            desc
        }

        /// <summary>
        /// 比较操作符[=|!=|>|>=|<|<=]
        /// </summary>
        public enum CompareEnum
        {
            Equal,
            NotEqual,
            Greater,
            GreaterEqual,
            Less,
            LessEqual
        }

        /// <summary>
        /// Indexed by (int)CompareEnum, so its order must match the enum: Greater is 2 and gives "
        /// &gt; ". An enum member without an entry here makes Where throw IndexOutOfRangeException.
        /// </summary>
        static readonly string[] CompareOperators = { " = ", " <> ", " > ", " >= ", " < ", " <= " };

        /// <summary>
        /// 应用程序根目录
        /// </summary>
        public static string AppRootDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// 存储过程参数缓存
        /// </summary>
        public static Hashtable AllCachedParameters = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Text of the statement being built; Value returns it and GetCmd copies it into the
        /// command.
        /// </summary>
        private readonly StringBuilder m_Sql = new StringBuilder();
        /// <summary>
        /// Created on first use by GetCmd and kept until Clear disposes it, so parameters from
        /// Where, Insert and Update all collect on one command.
        /// </summary>
        private IDbCommand m_Cmd;
        /// <summary>
        /// Select()之后、From()之前待写的查询列，没有时为null
        /// </summary>
        private string m_SelectList;
        /// <summary>
        /// Chooses between " WHERE " and " AND "; BeginStatement and Clear reset it.
        /// </summary>
        private bool m_HasWhere;
        /// <summary>
        /// False makes the next OrderBy write " ORDER BY "; true makes it write a comma.
        /// </summary>
        private bool m_HasOrderBy;
        /// <summary>
        /// ORDER BY 在语句中的位置，分页统计总数时去掉排序
        /// </summary>
        private int m_OrderByPos = -1;
        /// <summary>
        /// Row limit set by SelectTop, where 0 means no limit. GetDataTable uses it only when
        /// PageSize is not above 0.
        /// </summary>
        private int m_Top;

        public ScriptQuery(DBConnect dbConnect, string tableName)
        {
            DBConnect = dbConnect;
            TableName = tableName;
        }

        /// <summary>
        /// From()使用的表名
        /// </summary>
        public string TableName { get; set; }

        public DBConnect DBConnect { get; set; }

        /// <summary>
        /// 分页：页号，从1开始
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 分页：每页记录数，大于0时GetDataTable分页并填写RecordCount
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 最近一次分页查询的总记录数
        /// </summary>
        public int RecordCount { get; set; }

        /// <summary>
        /// 当前的SQL语句
        /// </summary>
        public string Value
        {
            get { return m_Sql.ToString(); }
        }

        #region 拼写语句

        /// <summary>
        /// 开始查询语句，查询列由ALL()、Select(fields)、Count()或Max()给出，From()时写入
        /// </summary>
        public ScriptQuery Select()
        {
            // Select() and ALL() set the same list, so the chain Select().ALL() writes SELECT *.
            m_SelectList = "*";
            return this;
        }

        public ScriptQuery Select(params string[] fieldNames)
        {
            // Names are joined with commas as given, so Select("Id", "Name") gives "Id,Name".
            m_SelectList = string.Join(",", fieldNames);
            return this;
        }

        /// <summary>
        /// 只取前recordCount条记录（执行时按记录数截取）
        /// </summary>
        public ScriptQuery SelectTop(int recordCount)
        {
            // The limit is applied in GetDataTable through the row-count overload of
            // DBConnect.GetDataTable, not through text in the SQL.
            m_Top = recordCount;
            return Select();
        }

        public ScriptQuery ALL()
        {
            m_SelectList = "*";
            return this;
        }

        public ScriptQuery Count(string fieldName)
        {
            // The field name goes into the text unchanged: Count("Id") then From() gives SELECT
            // COUNT(Id) FROM plus the table name.
            m_SelectList = "COUNT(" + fieldName + ")";
            return this;
        }

        public ScriptQuery Max(string fieldName)
        {
            m_SelectList = "MAX(" + fieldName + ")";
            return this;
        }

        public ScriptQuery From()
        {
            return From(TableName);
        }

        public ScriptQuery From(string tableName)
        {
            // A pending select list means a new SELECT starts here. Without one, only " FROM name"
            // is appended, which is how Delete() followed by From() gives "DELETE FROM name".
            if (m_SelectList != null)
            {
                BeginStatement();
                m_Sql.Append("SELECT ").Append(m_SelectList).Append(" FROM ").Append(tableName);
                // Cleared so the list is written once; a later From in the same statement appends
                // only " FROM name".
                m_SelectList = null;
            }
            else
            {
                m_Sql.Append(" FROM ").Append(tableName);
            }
            return this;
        }

        public ScriptQuery Where(string fieldName, object fieldValue)
        {
            return Where(fieldName, fieldValue, CompareEnum.Equal);
        }

        /// <summary>
        /// 条件，多个条件以AND连接
        /// </summary>
        public ScriptQuery Where(string fieldName, object fieldValue, CompareEnum compareEnum)
        {
            // Example: Where("Id", 5) then Where("Age", 18, CompareEnum.Greater) appends " WHERE
            // Id = " with the name of parameter p0, then " AND Age > " with the name of p1.
            // AddParameter runs before the text is appended, so the name reflects how many
            // parameters the command already holds.
            m_Sql.Append(m_HasWhere ? " AND " : " WHERE ").Append(fieldName).Append(CompareOperators[(int)compareEnum]).Append(AddParameter(fieldValue));
            m_HasWhere = true;
            return this;
        }

        public ScriptQuery Where(string[] fieldNames, object[] fieldValues)
        {
            // The loop runs over fieldNames, so fieldValues needs at least as many items or
            // indexing throws. Every condition uses Equal and they are joined with AND.
            for (int i = 0; i < fieldNames.Length; i++)
            {
                Where(fieldNames[i], fieldValues[i], CompareEnum.Equal);
            }
            return this;
        }

        /// <summary>
        /// 开始排序子句，排序字段由OrderBy给出
        /// </summary>
        public ScriptQuery AddOrderBy()
        {
            // Only resets the flag; nothing is written until the first OrderBy with a non-empty
            // field name.
            m_HasOrderBy = false;
            return this;
        }

        /// <summary>
        /// 排序字段，字段名为空时不排序
        /// </summary>
        public ScriptQuery OrderBy(string fieldName, SortEnum sortEnum)
        {
            // A null or empty name is ignored, so the GetSingle overloads can be given no sort
            // field and still run unsorted.
            if (string.IsNullOrEmpty(fieldName))
                return this;
            if (m_HasOrderBy)
            {
                m_Sql.Append(",");
            }
            else
            {
                // Recorded before the leading space of " ORDER BY " so that GetDataTable can cut
                // the sort off when it counts rows for paging.
                m_OrderByPos = m_Sql.Length;
                m_Sql.Append(" ORDER BY ");
                m_HasOrderBy = true;
            }
            // The enum is appended by name, giving "Name asc" or "Name desc"; a second call adds
            // ",Age desc".
            m_Sql.Append(fieldName).Append(" ").Append(sortEnum);
            return this;
        }

        public ScriptQuery Insert(string[] fieldNames, object[] fieldValues)
        {
            // Resets the WHERE and ORDER BY state so conditions chained after this statement start
            // a fresh clause.
            BeginStatement();
            // Names and values are paired by position. The names form the column list and each
            // value becomes one parameter, so both arrays need the same length and order.
            m_Sql.Append("INSERT INTO ").Append(TableName).Append(" (").Append(string.Join(",", fieldNames)).Append(") VALUES (");
            for (int i = 0; i < fieldValues.Length; i++)
            {
                m_Sql.Append(i == 0 ? "" : ",").Append(AddParameter(fieldValues[i]));
            }
            m_Sql.Append(")");
            return this;
        }

        /// <summary>
        /// 插入实体，exCludeFields中的字段不写入
        /// </summary>
        public ScriptQuery Insert(EntityBase objEntity, params string[] exCludeFields)
        {
            // GetFields keeps the entity's field order, so each name stays paired with its value.
            List<string> names;
            List<object> values;
            GetFields(objEntity, exCludeFields, out names, out values);
            return Insert(names.ToArray(), values.ToArray());
        }

        public ScriptQuery Update(string[] fieldNames, object[] fieldValues)
        {
            // Only the SET list is written here; the rows to change come from Where calls chained
            // afterwards, and BeginStatement makes the first of those write " WHERE ".
            BeginStatement();
            m_Sql.Append("UPDATE ").Append(TableName).Append(" SET ");
            for (int i = 0; i < fieldNames.Length; i++)
            {
                // Example: on a fresh command, Update(new[] {"Name", "Age"}, new object[] {"a",
                // 30}) writes "UPDATE table SET Name = " with p0's name, then ",Age = " with p1's
                // name.
                m_Sql.Append(i == 0 ? "" : ",").Append(fieldNames[i]).Append(" = ").Append(AddParameter(fieldValues[i]));
            }
            return this;
        }

        /// <summary>
        /// 更新实体，exCludeFields中的字段不更新
        /// </summary>
        public ScriptQuery Update(EntityBase objEntity, params string[] exCludeFields)
        {
            List<string> names;
            List<object> values;
            GetFields(objEntity, exCludeFields, out names, out values);
            return Update(names.ToArray(), values.ToArray());
        }

        /// <summary>
        /// 删除语句，后接From()
        /// </summary>
        public ScriptQuery Delete()
        {
            BeginStatement();
            // No FROM is written here; From() appends it because no select list is pending.
            m_Sql.Append("DELETE");
            return this;
        }

        /// <summary>
        /// 语句结束符";"
        /// </summary>
        public ScriptQuery AddQuotationMark()
        {
            // Only the terminator is appended and the flags stay as they are. The next statement
            // must therefore begin through From with a select list, Insert, Update or Delete to
            // reset them.
            m_Sql.Append(";");
            return this;
        }

        /// <summary>
        /// 追加SQL文本
        /// </summary>
        public ScriptQuery AddSqlText(string sqlText)
        {
            // The text is appended as is and changes neither the WHERE or ORDER BY flags nor the
            // parameters.
            m_Sql.Append(sqlText);
            return this;
        }

        #endregion

        #region 命令与执行

        /// <summary>
        /// 当前语句的命令对象，执行时使用同一个对象
        /// </summary>
        public IDbCommand GetCmd()
        {
            // The command is created on the first call; later calls reuse it and refresh
            // CommandText, because AddParameter calls this while the text is still incomplete.
            if (m_Cmd == null)
                m_Cmd = DBConnect.CreateCmd();
            m_Cmd.CommandText = Value;
            return m_Cmd;
        }

        public void AddCmdParameters(params IDbDataParameter[] cmdParameters)
        {
            // These parameters join the same command and raise Parameters.Count, so the next
            // generated name skips ahead by that many.
            DBConnect.AddCmdParameter(GetCmd(), cmdParameters);
        }

        /// <summary>
        /// 清空语句、参数和分页设置
        /// </summary>
        public void Clear()
        {
            // Resets the statement but not TableName, DBConnect or RecordCount, so RecordCount can
            // still be read after GetDataTable returns.
            m_Sql.Length = 0;
            if (m_Cmd != null)
            {
                // The parameters go with the disposed command; the next statement gets a new
                // command, and its parameter names restart at p0.
                m_Cmd.Dispose();
                m_Cmd = null;
            }
            m_SelectList = null;
            m_HasWhere = false;
            m_HasOrderBy = false;
            m_OrderByPos = -1;
            m_Top = 0;
            PageIndex = 0;
            PageSize = 0;
        }

        /// <summary>
        /// 执行语句，有记录受影响时为true
        /// </summary>
        public bool ExecuteNonQuery()
        {
            try
            {
                // Returns true only when more than zero rows are affected. Clear in finally runs
                // even if the call throws, so a failed statement does not carry over into the next
                // one.
                return DBConnect.ExecuteNonQuery(GetCmd()) > 0;
            }
            finally
            {
                Clear();
            }
        }

        public object GetScalar()
        {
            try
            {
                return DBConnect.GetScalar(GetCmd());
            }
            finally
            {
                Clear();
            }
        }

        /// <summary>
        /// 查询结果；PageSize大于0时取第PageIndex页并把总记录数写入RecordCount
        /// </summary>
        public DataTable GetDataTable()
        {
            try
            {
                // Taken before Clear in finally disposes the command.
                IDbCommand cmd = GetCmd();
                if (PageSize > 0)
                {
                    // Cuts off the sort, so "SELECT * FROM T WHERE Id = p0 ORDER BY Name asc"
                    // becomes "SELECT * FROM T WHERE Id = p0", which is then wrapped as SELECT
                    // COUNT(*) FROM (...) T.
                    string sql = m_OrderByPos < 0 ? Value : Value.Substring(0, m_OrderByPos);
                    using (IDbCommand countCmd = DBConnect.CreateCmd("SELECT COUNT(*) FROM (" + sql + ") T"))
                    {
                        // The count runs on its own command, so each parameter of the main command
                        // is added to it again by name and value.
                        foreach (IDataParameter param in cmd.Parameters)
                        {
                            DBConnect.AddCmdParamWithValue(countCmd, param.ParameterName, param.Value);
                        }
                        RecordCount = Convert.ToInt32(DBConnect.GetScalar(countCmd));
                    }
                    // Rows start at (PageIndex - 1) * PageSize, so PageIndex 3 with PageSize 20
                    // starts at row 40 and takes 20 rows. Paging takes precedence over a SelectTop
                    // limit.
                    return DBConnect.GetDataTable(cmd, (PageIndex - 1) * PageSize, PageSize);
                }
                if (m_Top > 0)
                {
                    return DBConnect.GetDataTable(cmd, 0, m_Top);
                }
                return DBConnect.GetDataTable(cmd);
            }
            finally
            {
                Clear();
            }
        }

        public List<T> GetList<T>() where T : EntityBase, new()
        {
            // Runs GetDataTable, which clears the statement, and hands the resulting table to
            // DBHelper.GetEntityList.
            return DBHelper.GetEntityList<T>(GetDataTable());
        }

        public T GetSingle<T>(string fieldName, object fieldValue, CompareEnum compareEnum) where T : EntityBase, new()
        {
            // Builds a full SELECT * from TableName. From appends to any text already in m_Sql, so
            // the builder needs to be empty first.
            return GetFirst<T>(Select().ALL().From().Where(fieldName, fieldValue, compareEnum).GetDataTable());
        }

        public T GetSingle<T>(string[] fieldNames, object[] fieldValues) where T : EntityBase, new()
        {
            return GetFirst<T>(Select().ALL().From().Where(fieldNames, fieldValues).GetDataTable());
        }

        public T GetSingle<T>(string fieldName, object fieldValue, CompareEnum compareEnum, string sortFieldName, SortEnum sortEnum) where T : EntityBase, new()
        {
            return GetFirst<T>(Select().ALL().From().Where(fieldName, fieldValue, compareEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable());
        }

        public T GetSingle<T>(string[] fieldNames, object[] fieldValues, string sortFieldName, SortEnum sortEnum) where T : EntityBase, new()
        {
            return GetFirst<T>(Select().ALL().From().Where(fieldNames, fieldValues).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable());
        }

        /// <summary>
        /// 字段最大值+1，表中没有值时为1
        /// </summary>
        public int GetMaxNextID(string fieldName)
        {
            // MAX over no rows gives a database NULL, read as DBNull and turned into 1; otherwise
            // a maximum of 41 gives 42. A null result would also give 1, since
            // Convert.ToInt32(null) is 0.
            object max = Select().Max(fieldName).From().GetScalar();
            return max is DBNull ? 1 : Convert.ToInt32(max) + 1;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 新语句：条件和排序从头开始
        /// </summary>
        private void BeginStatement()
        {
            // m_Sql is not cleared here, so earlier text stays in front, as when several
            // statements are joined with AddQuotationMark.
            m_HasWhere = false;
            m_HasOrderBy = false;
            m_OrderByPos = -1;
        }

        /// <summary>
        /// 添加一个命令参数并返回其名称，null值作为DBNull
        /// </summary>
        private string AddParameter(object value)
        {
            IDbCommand cmd = GetCmd();
            // Named by the current count, so the third parameter of a statement is the prefix plus
            // "p2"; this keeps names unique until Clear.
            string name = DBConnect.ParamPreFix + "p" + cmd.Parameters.Count;
            // null is replaced with DBNull.Value so the provider sends a database NULL.
            DBConnect.AddCmdParamWithValue(cmd, name, value ?? DBNull.Value);
            return name;
        }

        private static void GetFields(EntityBase objEntity, string[] exCludeFields, out List<string> names, out List<object> values)
        {
            names = new List<string>();
            values = new List<object>();
            // Walks FieldList and reads NFieldValues at the same index, so the two arrays must
            // line up. Exclusion ignores case, and a null exCludeFields excludes nothing.
            for (int i = 0; i < objEntity.FieldList.Length; i++)
            {
                string field = objEntity.FieldList[i];
                bool excluded = false;
                if (exCludeFields != null)
                {
                    foreach (string s in exCludeFields)
                    {
                        if (field.Equals(s, StringComparison.OrdinalIgnoreCase))
                        {
                            excluded = true;
                            break;
                        }
                    }
                }
                if (!excluded)
                {
                    names.Add(field);
                    values.Add(objEntity.NFieldValues[i]);
                }
            }
        }

        private static T GetFirst<T>(DataTable dt) where T : EntityBase, new()
        {
            // An empty result gives null; with several rows, only the first is used.
            if (dt.Rows.Count == 0)
                return null;
            T objEntity = new T();
            DBHelper.SetEntityByRow(objEntity, dt.Rows[0]);
            return objEntity;
        }

        #endregion
    }
}
