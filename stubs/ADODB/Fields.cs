// Replaces ADODB.Fields, Field, Properties and Property of the ADO COM interop: the columns of a
// Recordset's rows, their values in the current row, and the provider's schema facts about them.
using System;
using System.Data;

namespace ADODB
{
    /// <summary>
    /// The ADO Fields, Field, Properties and Property collections rebuilt over a DataColumn and the
    /// provider's schema-table row, which is matched to the column by ColumnName; a missing name or
    /// ordinal throws IndexOutOfRangeException in this stub, where ADO raises a COM error.
    /// </summary>
    public class Fields
    {
        private readonly Recordset recordset;

        internal Fields(Recordset recordset)
        {
            this.recordset = recordset;
        }

        public int Count
        {
            get { return recordset.Table.Columns.Count; }
        }

        /// <summary>A field by name or by ordinal.</summary>
        public Field this[object Index]
        {
            get
            {
                DataColumn column = Index is string ? recordset.Table.Columns[(string)Index] : recordset.Table.Columns[Convert.ToInt32(Index)];
                if (column == null)
                {
                    throw new IndexOutOfRangeException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
                }
                return new Field(recordset, column);
            }
        }
    }

    public class Field
    {
        private readonly Recordset recordset;
        private readonly DataColumn column;
        private readonly DataRow schemaRow;

        internal Field(Recordset recordset, DataColumn column)
        {
            this.recordset = recordset;
            this.column = column;
            if (recordset.SchemaTable != null)
            {
                foreach (DataRow row in recordset.SchemaTable.Rows)
                {
                    if ((string)row["ColumnName"] == column.ColumnName)
                    {
                        schemaRow = row;
                        break;
                    }
                }
            }
        }

        public string Name
        {
            get { return column.ColumnName; }
        }

        public DataTypeEnum Type
        {
            // The type comes from the column's .NET type, not from the provider's type, so text is
            // always adVarWChar and adCurrency, adChar, adDBDate or the adLongVar kinds never
            // appear, unlike ADO.
            get
            {
                switch (System.Type.GetTypeCode(column.DataType))
                {
                    case TypeCode.Boolean: return DataTypeEnum.adBoolean;
                    case TypeCode.SByte: return DataTypeEnum.adTinyInt;
                    case TypeCode.Byte: return DataTypeEnum.adUnsignedTinyInt;
                    case TypeCode.Int16: return DataTypeEnum.adSmallInt;
                    case TypeCode.UInt16: return DataTypeEnum.adUnsignedSmallInt;
                    case TypeCode.Int32: return DataTypeEnum.adInteger;
                    case TypeCode.UInt32: return DataTypeEnum.adUnsignedInt;
                    case TypeCode.Int64: return DataTypeEnum.adBigInt;
                    case TypeCode.UInt64: return DataTypeEnum.adUnsignedBigInt;
                    case TypeCode.Single: return DataTypeEnum.adSingle;
                    case TypeCode.Double: return DataTypeEnum.adDouble;
                    case TypeCode.Decimal: return DataTypeEnum.adDecimal;
                    case TypeCode.DateTime: return DataTypeEnum.adDate;
                    case TypeCode.Char:
                    case TypeCode.String: return DataTypeEnum.adVarWChar;
                    default: return column.DataType == typeof(byte[]) ? DataTypeEnum.adVarBinary : DataTypeEnum.adVariant;
                }
            }
        }

        public int DefinedSize
        {
            get { return schemaRow != null && schemaRow["ColumnSize"] != DBNull.Value ? Convert.ToInt32(schemaRow["ColumnSize"]) : column.MaxLength; }
        }

        public byte Precision
        {
            get { return schemaRow != null && schemaRow["NumericPrecision"] != DBNull.Value ? Convert.ToByte(schemaRow["NumericPrecision"]) : (byte)0; }
        }

        public byte NumericScale
        {
            get { return schemaRow != null && schemaRow["NumericScale"] != DBNull.Value ? Convert.ToByte(schemaRow["NumericScale"]) : (byte)0; }
        }

        /// <summary>FieldAttributeEnum flags of the column.</summary>
        public int Attributes
        {
            // Only these three flag groups are ever set, and adFldUnknownUpdatable never is; ADO
            // also reports flags such as adFldFixed and adFldLong.
            get
            {
                int attributes = 0;
                if (!column.ReadOnly)
                {
                    attributes |= (int)FieldAttributeEnum.adFldUpdatable;
                }
                if (column.AllowDBNull)
                {
                    attributes |= (int)(FieldAttributeEnum.adFldIsNullable | FieldAttributeEnum.adFldMayBeNull);
                }
                if (Array.IndexOf(column.Table.PrimaryKey, column) >= 0)
                {
                    attributes |= (int)FieldAttributeEnum.adFldKeyColumn;
                }
                return attributes;
            }
        }

        /// <summary>The provider's schema facts about the column, by the provider's names.</summary>
        public Properties Properties
        {
            get { return new Properties(schemaRow); }
        }

        public object Value
        {
            get { return recordset.CurrentRow[column]; }
            set { recordset.CurrentRow[column] = value ?? DBNull.Value; }
        }
    }

    public class Properties
    {
        private readonly DataRow schemaRow;

        internal Properties(DataRow schemaRow)
        {
            this.schemaRow = schemaRow;
        }

        public Property this[object Index]
        {
            get
            {
                // Names are looked up among the columns of the ADO.NET schema table, not among
                // ADO's own property names, and a field without a schema row has no properties at
                // all.
                DataColumn column = schemaRow == null || Index == null ? null : schemaRow.Table.Columns[Index.ToString()];
                if (column == null)
                {
                    throw new IndexOutOfRangeException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
                }
                return new Property(schemaRow[column]);
            }
        }
    }

    public class Property
    {
        private readonly object value;

        internal Property(object value)
        {
            this.value = value;
        }

        public object Value
        {
            get { return value; }
        }
    }
}
