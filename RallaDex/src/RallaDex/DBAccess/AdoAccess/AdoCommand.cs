/*
 * Adapts an ADODB Connection to the ADO.NET IDbCommand interface. Each execute call builds a new
 * ADODB.Command from the stored text, type and parameters and runs it. It then copies the values
 * of non-input parameters back into the AdoDbParameterCollection. ExecuteReader wraps the returned
 * Recordset in a RecordsetDataReader, and ExecuteDataTable drains that reader into a new
 * DataTable. The interface's Connection and Transaction are ignored, so the command always runs on
 * the connection given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ADODB;
using App.Data.Ado;

namespace RallaDex.DBAccess.AdoAccess
{
    /// <summary>
    /// 在ADO连接上执行的命令：参数按名称传给ADO命令，查询结果由RecordsetDataReader读取。
    /// 事务属于ADO连接（BeginTrans），所以Connection和Transaction不用设置。
    /// </summary>
    public class AdoCommand : IDbCommand
    {
        /// <summary>
        /// The ADODB connection that every execution binds to. Only the constructors set it.
        /// </summary>
        Connection conn;

        string commandText = "";

        CommandType commandType = CommandType.Text;

        int commandTimeout = 30;

        UpdateRowSource updatedRowSource = UpdateRowSource.None;

        readonly AdoDbParameterCollection parameters = new AdoDbParameterCollection();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="conn">ADO连接</param>
        public AdoCommand(Connection conn)
        {
            this.conn = conn;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="commandText">命令文本</param>
        /// <param name="conn">ADO连接</param>
        public AdoCommand(string commandText, Connection conn)
        {
            this.commandText = commandText;
            this.conn = conn;
        }

        public string CommandText
        {
            get { return commandText; }
            set { commandText = value; }
        }

        public CommandType CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public int CommandTimeout
        {
            get { return commandTimeout; }
            set { commandTimeout = value; }
        }

        public UpdateRowSource UpdatedRowSource
        {
            get { return updatedRowSource; }
            set { updatedRowSource = value; }
        }

        public AdoDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        IDataParameterCollection IDbCommand.Parameters
        {
            get { return parameters; }
        }

        IDbConnection IDbCommand.Connection
        {
            // Always null, and assignments are dropped, so code that sets an IDbConnection does
            // not change where the command runs.
            get { return null; }
            set { }
        }

        IDbTransaction IDbCommand.Transaction
        {
            get { return null; }
            set { }
        }

        public void Cancel()
        {
            throw new NotSupportedException();
        }

        public void Prepare()
        {
        }

        public IDbDataParameter CreateParameter()
        {
            // Returns an AdoDbParameter because Execute casts every item in the collection to that
            // type.
            return new AdoDbParameter();
        }

        public int ExecuteNonQuery()
        {
            object recordsAffected;
            Execute(out recordsAffected);
            // The affected-row count ADO reports through the out argument is converted to int.
            return Convert.ToInt32(recordsAffected);
        }

        public object ExecuteScalar()
        {
            object recordsAffected;
            Recordset rs = Execute(out recordsAffected);
            // A statement that returns no rows leaves the Recordset closed, so State is checked
            // before EOF. A closed or empty result gives null.
            if (rs.State == (int)ObjectStateEnum.adStateOpen && !rs.EOF)
            {
                // get_Collect(0) reads the first field of the current, first row.
                return rs.get_Collect(0);
            }
            return null;
        }

        public IDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            object recordsAffected;
            Recordset rs = Execute(out recordsAffected);
            // The reader receives the affected-row count along with the Recordset.
            return new RecordsetDataReader(rs, Convert.ToInt32(recordsAffected));
        }

        /// <summary>
        /// 执行查询，返回结果表（行状态为Unchanged）
        /// </summary>
        public DataTable ExecuteDataTable()
        {
            DataTable dt = new DataTable();
            using (IDataReader reader = ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Columns are built from the reader's names and types before any row is read.
                    dt.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }
                // One buffer is reused for every row. Rows.Add copies the values into a new row,
                // so reusing it does not change rows already added.
                object[] values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    dt.Rows.Add(values);
                }
            }
            // AcceptChanges marks the loaded rows Unchanged, so a later adapter Update will not
            // insert them again.
            dt.AcceptChanges();
            return dt;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 用ADO命令执行，输出参数的值写回参数集合
        /// </summary>
        private Recordset Execute(out object recordsAffected)
        {
            ADODB.Command command = new ADODB.Command();
            command.ActiveConnection = conn;
            command.CommandText = commandText;
            // Text、StoredProcedure和TableDirect与ADO的命令类型数值相同
            command.CommandType = (CommandTypeEnum)(int)commandType;
            List<ADODB.Parameter> adoParams = new List<ADODB.Parameter>();
            foreach (AdoDbParameter param in parameters)
            {
                // ADO.NET ReturnValue is 6 while ADO's adParamReturnValue is 4, so it is mapped
                // explicitly. Input, Output and InputOutput have the values 1 to 3 in both.
                ParameterDirectionEnum direction = param.Direction == ParameterDirection.ReturnValue
                    ? ParameterDirectionEnum.adParamReturnValue : (ParameterDirectionEnum)(int)param.Direction;
                // Every parameter is declared as adVariant, whatever the DbType of the
                // AdoDbParameter.
                ADODB.Parameter adoParam = command.CreateParameter(param.ParameterName, DataTypeEnum.adVariant, direction, param.Size, param.Value);
                command.Parameters.Append(adoParam);
                // adoParams keeps the same order as parameters, so index i refers to the same
                // parameter in both during the copy-back loop.
                adoParams.Add(adoParam);
            }
            object missing = Type.Missing;
            // Type.Missing makes ADO use the appended parameters. -1 is adOptionUnspecified.
            Recordset rs = command.Execute(out recordsAffected, ref missing, -1);
            for (int i = 0; i < adoParams.Count; i++)
            {
                // Output, InputOutput and ReturnValue parameters receive the values ADO set during
                // execution.
                if (((AdoDbParameter)parameters[i]).Direction != ParameterDirection.Input)
                {
                    ((AdoDbParameter)parameters[i]).Value = adoParams[i].Value;
                }
            }
            return rs;
        }
    }
}
