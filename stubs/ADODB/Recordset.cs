// Replaces ADODB.Recordset / ADODB.RecordsetClass of the ADO COM interop. The rows are read through
// the connection's ADO.NET provider into a DataTable; a recordset opened with a lock other than
// read-only writes its changed, added and deleted rows back through the provider's command builder.
using System;
using System.Data;
using System.Data.Common;

namespace ADODB
{
    public class Recordset
    {
        /// <summary>The one index Seek searches: the primary key (named so by OpenSchema).</summary>
        internal const string PrimaryKeyIndex = "PrimaryKey";

        internal DataTable Table;
        internal DataTable SchemaTable;
        private DbDataAdapter adapter;
        private DataRow newRow;
        private int position;
        private Fields fields;
        private string index;

        /// <summary>ObjectStateEnum value of the recordset.</summary>
        public int State
        {
            get { return Table == null ? (int)ObjectStateEnum.adStateClosed : (int)ObjectStateEnum.adStateOpen; }
        }

        public Fields Fields
        {
            get { return fields; }
        }

        public bool EOF
        {
            get { return newRow == null && position >= Table.Rows.Count; }
        }

        public bool BOF
        {
            get { return Table.Rows.Count == 0 || position < 0; }
        }

        public string Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Opens the rows of Source on ActiveConnection: a table when Options is adCmdTableDirect,
        /// otherwise a query text.
        /// </summary>
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options)
        {
            Connection connection = (Connection)ActiveConnection;
            string text = (string)Source;
            if (Options == (int)CommandTypeEnum.adCmdTableDirect)
            {
                text = "SELECT * FROM " + text;
            }
            DbCommand cmd = connection.CreateCommand(text);
            Load(cmd, CommandBehavior.KeyInfo);
            if (LockType != LockTypeEnum.adLockReadOnly)
            {
                adapter = connection.Factory.CreateDataAdapter();
                adapter.SelectCommand = cmd;
                DbCommandBuilder builder = connection.Factory.CreateCommandBuilder();
                builder.DataAdapter = adapter;
            }
        }

        public void Close()
        {
            Table = null;
            SchemaTable = null;
            fields = null;
            adapter = null;
            newRow = null;
        }

        public void MoveNext()
        {
            position++;
        }

        public object get_Collect(object Index)
        {
            return fields[Index].Value;
        }

        /// <summary>Makes the row whose primary key equals KeyValues (one value or an array) current; EOF when none does.</summary>
        public void Seek(object KeyValues, SeekEnum SeekOption)
        {
            if (index != PrimaryKeyIndex)
            {
                throw new NotSupportedException("Seek searches only the index " + PrimaryKeyIndex);
            }
            object[] keys = KeyValues as object[] ?? new object[] { KeyValues };
            DataRow row = Table.Rows.Find(keys);
            newRow = null;
            position = row == null ? Table.Rows.Count : Table.Rows.IndexOf(row);
        }

        /// <summary>Starts a new row; its field values are set through Fields, and Update stores it.</summary>
        public void AddNew(object FieldList, object Values)
        {
            newRow = Table.NewRow();
        }

        /// <summary>Writes the current row (or the row started by AddNew) to the database.</summary>
        public void Update(object Fields, object Values)
        {
            DataRow row = CurrentRow;
            if (row == newRow)
            {
                Table.Rows.Add(row);
                newRow = null;
                position = Table.Rows.IndexOf(row);
            }
            Write(row);
        }

        public void Delete(AffectEnum AffectRecords)
        {
            DataRow row = CurrentRow;
            row.Delete();
            Write(row);
        }

        private void Write(DataRow row)
        {
            if (adapter == null)
            {
                throw new InvalidOperationException("Current Recordset does not support updating.");
            }
            adapter.Update(new DataRow[] { row });
        }

        internal DataRow CurrentRow
        {
            get
            {
                if (newRow != null)
                {
                    return newRow;
                }
                if (position < 0 || position >= Table.Rows.Count)
                {
                    throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
                }
                return Table.Rows[position];
            }
        }

        /// <summary>Runs cmd and holds the rows it returns; a command that returns none leaves the recordset closed.</summary>
        internal int Load(DbCommand cmd, CommandBehavior behavior)
        {
            using (DbDataReader reader = cmd.ExecuteReader(behavior))
            {
                if (reader.FieldCount > 0)
                {
                    DataTable schemaTable = reader.GetSchemaTable();
                    DataTable data = new DataTable();
                    data.Load(reader);
                    Load(data, schemaTable);
                }
                reader.Close();
                return reader.RecordsAffected;
            }
        }

        internal void Load(DataTable data, DataTable schemaTable)
        {
            Table = data;
            SchemaTable = schemaTable;
            position = 0;
            newRow = null;
            fields = new Fields(this);
        }
    }

    /// <summary>Replaces ADODB.RecordsetClass: the creatable form of Recordset.</summary>
    public class RecordsetClass : Recordset
    {
    }
}
