// Replaces ADODB.Connection / ADODB.ConnectionClass of the ADO COM interop. There is no COM here:
// the connection string names an ADO.NET provider by its invariant name
// ("Provider=Mono.Data.Sqlite;Data Source=..."); the rest of the string goes to that provider.
using System;
using System.Data;
using System.Data.Common;

namespace ADODB
{
    public class Connection
    {
        private string connectionString = "";
        internal DbProviderFactory Factory;
        internal DbConnection DbConnection;
        internal DbTransaction Transaction;

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>ObjectStateEnum value of the connection.</summary>
        public int State
        {
            get
            {
                return DbConnection != null && DbConnection.State == ConnectionState.Open
                    ? (int)ObjectStateEnum.adStateOpen : (int)ObjectStateEnum.adStateClosed;
            }
        }

        /// <summary>Opens the connection; empty arguments leave the connection string as it is.</summary>
        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                connectionString = ConnectionString;
            }
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            if (!builder.ContainsKey("Provider"))
            {
                throw new ArgumentException("connection string names no Provider");
            }
            Factory = DbProviderFactories.GetFactory((string)builder["Provider"]);
            builder.Remove("Provider");
            if (!string.IsNullOrEmpty(UserID))
            {
                builder["User ID"] = UserID;
            }
            if (!string.IsNullOrEmpty(Password))
            {
                builder["Password"] = Password;
            }
            DbConnection = Factory.CreateConnection();
            DbConnection.ConnectionString = builder.ConnectionString;
            DbConnection.Open();
        }

        public void Close()
        {
            if (State == (int)ObjectStateEnum.adStateClosed)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            }
            if (Transaction != null)
            {
                Transaction.Dispose();
                Transaction = null;
            }
            DbConnection.Close();
        }

        /// <summary>Starts a transaction; the commands of this connection run in it until it ends.</summary>
        public int BeginTrans()
        {
            Transaction = OpenConnection().BeginTransaction();
            return 1;
        }

        public void CommitTrans()
        {
            Transaction.Commit();
            Transaction = null;
        }

        public void RollbackTrans()
        {
            Transaction.Rollback();
            Transaction = null;
        }

        /// <summary>
        /// Schema rowset of the primary key of the table named by Restrictions[2] (catalog and
        /// schema restrictions are not used): TABLE_NAME, COLUMN_NAME, ORDINAL and PK_NAME, read
        /// from the key columns the provider reports for the table. The key is named PrimaryKey,
        /// the index Recordset.Seek searches.
        /// </summary>
        public Recordset OpenSchema(SchemaEnum Schema, object Restrictions, object SchemaID)
        {
            string tableName = (string)((object[])Restrictions)[2];
            DataTable keys = new DataTable();
            keys.Columns.Add("TABLE_NAME", typeof(string));
            keys.Columns.Add("COLUMN_NAME", typeof(string));
            keys.Columns.Add("ORDINAL", typeof(int));
            keys.Columns.Add("PK_NAME", typeof(string));
            using (DbCommand cmd = CreateCommand("SELECT * FROM " + tableName))
            using (DbDataReader reader = cmd.ExecuteReader(CommandBehavior.KeyInfo | CommandBehavior.SchemaOnly))
            {
                foreach (DataRow column in reader.GetSchemaTable().Rows)
                {
                    if (column["IsKey"] is bool && (bool)column["IsKey"])
                    {
                        keys.Rows.Add(tableName, column["ColumnName"], keys.Rows.Count + 1, Recordset.PrimaryKeyIndex);
                    }
                }
            }
            RecordsetClass rs = new RecordsetClass();
            rs.Load(keys, null);
            return rs;
        }

        internal DbConnection OpenConnection()
        {
            if (State == (int)ObjectStateEnum.adStateClosed)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            }
            return DbConnection;
        }

        internal DbCommand CreateCommand(string commandText)
        {
            DbCommand cmd = OpenConnection().CreateCommand();
            cmd.CommandText = commandText;
            cmd.Transaction = Transaction;
            return cmd;
        }
    }

    /// <summary>Replaces ADODB.ConnectionClass: the creatable form of Connection.</summary>
    public class ConnectionClass : Connection
    {
    }
}
