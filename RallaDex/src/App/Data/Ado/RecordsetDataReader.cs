/*
 * Exposes an ADO Recordset through the ADO.NET DbDataReader contract, so callers can read one
 * forward-only result set with the usual typed getters. The constructor records the field count
 * and whether any rows exist. Read then moves the recordset cursor, and the getters read the
 * current record by ordinal through get_Collect. Typed getters unbox when the stored value already
 * has the requested type and otherwise convert it. GetOrdinal and GetSchemaTable build their
 * results on first use and cache them, and Close releases the recordset, after which IsClosed
 * reports true.
 */
namespace App.Data.Ado
{
	using ADODB;

	using System;
    using System.Data;
    using System.Runtime.InteropServices;
	using System.Data.Common;
	using System.Collections;

    internal class RecordsetDataReader : System.Data.Common.DbDataReader
	{
		/// <summary>
		/// Taken once in the constructor and never refreshed, so it bounds GetOrdinal,
		/// GetSchemaTable and GetValues for the reader's whole life.
		/// </summary>
		private readonly int    fieldCount;
		private bool			hasRows;
		/// <summary>
		/// Counts Read calls while rows exist; the first call must not move the cursor, because the
		/// recordset already sits on its first record.
		/// </summary>
		private int				readCount;
		private int				recordsAffected;
		private DataTable		schemaTable;

		/// <summary>
		/// Maps field name to ordinal; stays null until the first GetOrdinal call fills it.
		/// </summary>
		private Hashtable ordinals = null;

		private Recordset recordset;

		internal RecordsetDataReader(Recordset rs, int affected)
		{
            recordset = rs;
			recordsAffected = affected;

			fieldCount	= ((Recordset) rs).Fields.Count;

			readCount = 0;
			// ADO reports both EOF and BOF only for an empty recordset, so any other combination
			// means at least one row exists.
			hasRows	= !((Recordset) recordset).EOF || !((Recordset) recordset).BOF;
		}
		// release com references
		public override void Close()
		{
			if (recordset != null)
			{
				// Closing a recordset that is not open would fail, so the state is checked first.
				if (((Recordset) recordset).State == (int) ObjectStateEnum.adStateOpen)
				{
					((Recordset) recordset).Close();
				}
				// The COM reference is released explicitly rather than left to finalization so the
				// recordset does not stay alive until a later garbage collection.
				// Where ADO is installed the recordset is a COM object; the replacement's recordset is a
				// managed object, which needs no release.
				if (Marshal.IsComObject(recordset))
				{
					Marshal.ReleaseComObject(recordset);
				}
				// Clearing the field is what makes IsClosed true and stops a second Close or
				// Dispose from touching the recordset again.
				recordset = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// After an explicit Close the field is already null, so Dispose goes straight to the
			// base class.
			if (recordset != null)
			{
				Close();
			}

			base.Dispose(disposing);
		}

		override public bool GetBoolean(int i)
		{
			// A non-boolean field, such as a numeric flag, is converted instead; a plain unbox of
			// a boxed non-bool would throw InvalidCastException.
			if (((Recordset) recordset).Fields[i].Type != DataTypeEnum.adBoolean)
			{
				return Convert.ToBoolean(((Recordset) recordset).get_Collect(i));
			}
			return (bool) ((Recordset) recordset).get_Collect(i);
		}

		override public byte GetByte(int i)
		{
			if (((Recordset) recordset).Fields[i].Type != DataTypeEnum.adUnsignedTinyInt)
			{
				return Convert.ToByte(((Recordset) recordset).get_Collect(i));
			}
			return (byte) ((Recordset) recordset).get_Collect(i);
		}

		override public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			throw new NotSupportedException();
		}

		override public char GetChar(int i)
		{
			throw new NotSupportedException();
		}

		override public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			throw new NotSupportedException();
		}

		override public string GetDataTypeName(int i)
		{
			// Returns the ADO enum member's name, such as "adInteger", rather than a provider or
			// SQL type name.
			return ((Recordset) recordset).Fields[i].Type.ToString();
		}

		override public DateTime GetDateTime(int i)
		{
			object value = ((Recordset) recordset).get_Collect(i);
			if (value is DateTime)
			{
				return (DateTime) value;
			}
			return Convert.ToDateTime(value);
		}

		override public decimal GetDecimal(int i)
		{
			object value = ((Recordset) recordset).get_Collect(i);
			if (value is decimal)
			{
				return (decimal) value;
			}
			return Convert.ToDecimal(value);
		}

		override public double GetDouble(int i)
		{
			object value = ((Recordset) recordset).get_Collect(i);
			if (value is double)
			{
				return (double) value;
			}
			return Convert.ToDouble(value);
		}

		override public IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this);
		}

		/// <summary>
		/// Maps ADO field types to CLR types. Any type not listed here, such as adVariant, reports
		/// as object, and the schema table's DataType column uses this same mapping.
		/// </summary>
		override public Type GetFieldType(int i)
		{
			switch (((Recordset) recordset).Fields[i].Type)
			{
				case DataTypeEnum.adSmallInt:
					return typeof(Int16);
				case DataTypeEnum.adInteger:
					return typeof(Int32);
				case DataTypeEnum.adSingle:
					return typeof(Single);
				case DataTypeEnum.adDouble:
					return typeof(Double);
				case DataTypeEnum.adCurrency :
				case DataTypeEnum.adDecimal  :
					return typeof(decimal);
				case DataTypeEnum.adDate     :
				case DataTypeEnum.adDBDate   :
				case DataTypeEnum.adDBTime   :
					return typeof(DateTime);
				case DataTypeEnum.adBoolean  :
					return typeof(bool);
				case DataTypeEnum.adTinyInt     :
					return typeof(sbyte);
				case DataTypeEnum.adUnsignedTinyInt:
					return typeof(byte);
				case DataTypeEnum.adUnsignedSmallInt:
					return typeof(UInt16);
				case DataTypeEnum.adUnsignedInt     :
					return typeof(uint);
				case DataTypeEnum.adBigInt          :
					return typeof(Int64);
				case DataTypeEnum.adUnsignedBigInt  :
					return typeof(UInt64);
				case DataTypeEnum.adChar      :
				case DataTypeEnum.adWChar     :
				case DataTypeEnum.adVarChar   :
				case DataTypeEnum.adLongVarChar :
				case DataTypeEnum.adVarWChar  :
				case DataTypeEnum.adLongVarWChar :
					return typeof(string);
				case DataTypeEnum.adVarBinary:
				case DataTypeEnum.adLongVarBinary:
					return typeof(byte[]);
				default:
					return typeof(object);
			}
		}

		override public float GetFloat(int i)
		{
			object value = ((Recordset) recordset).get_Collect(i);
			if (value is float)
			{
				return (float) value;
			}
			// Values that are not already float are parsed from their text form rather than
			// converted.
			return Single.Parse(value.ToString());	
		}

		override public Guid GetGuid(int i)
		{
			throw new NotSupportedException();
		}

		override public Int16 GetInt16(int i)
		{
			switch(((Recordset) recordset).Fields[i].Type)
			{
				case DataTypeEnum.adSmallInt :
					// A small-int value is boxed as short, so it is unboxed directly.
					return (short) ((Recordset) recordset).get_Collect(i);
				case DataTypeEnum.adTinyInt :
					// A tiny-int field reports as sbyte in GetFieldType; a boxed sbyte cannot be
					// unboxed straight to short, so the value is converted instead.
					return Convert.ToInt16(((Recordset) recordset).get_Collect(i));
				// Variant fields can hold either sbyte or short, so the runtime type decides which
				// unbox applies; the sbyte result widens to short implicitly.
				case DataTypeEnum.adVariant :
				{
					object v = ((Recordset) recordset).get_Collect(i);
					if (v is sbyte)
					{
						return (sbyte) v;
					}
					return (short) v;
				}
				default:
					return Convert.ToInt16(((Recordset) recordset).get_Collect(i));
			}
		}

		override public Int32 GetInt32(int i)
		{
			object value = ((Recordset) recordset).get_Collect(i);
			if (value is int)
			{
				return (int) value;
			}
			return Convert.ToInt32(value);
		}

		override public Int64 GetInt64(int i)
		{
			object value = ((Recordset) recordset).get_Collect(i);
			if (value is long)
			{
				return (long) value;
			}
			return Convert.ToInt64(value);
		}

		override public string GetName(int i)
		{
			return ((Recordset) recordset).Fields[i].Name;
		}

		override public int GetOrdinal(string name)
		{
			// The map is built once; with duplicate field names the first ordinal wins, because
			// later duplicates are skipped.
			if (this.ordinals == null)
			{
				this.ordinals = new Hashtable(this.fieldCount);
				for (int j = 0; j < this.fieldCount; j++) 
				{
					if (!this.ordinals.ContainsKey(((Recordset) recordset).Fields[j].Name))
					{
						this.ordinals.Add(((Recordset) recordset).Fields[j].Name, j);
					}
				}
			}
			// Lookup uses the Hashtable's default string equality, so names must match exactly,
			// including case; an unknown name raises IndexOutOfRangeException.
			if (!this.ordinals.ContainsKey(name))
			{
				throw new IndexOutOfRangeException();
			}
			return (int)this.ordinals[name];
		}
		/// <summary>
		/// Hook that lets subclasses add provider-specific values to each schema row; it runs
		/// before the row is added to the table.
		/// </summary>
		protected virtual void pAddExtraInfo(int i, DataRow rowInfo)
		{
		}
		override public DataTable GetSchemaTable()
		{
            // The table is built once and cached, so later calls return the same instance and
            // ignore any change to the recordset.
            if (this.schemaTable == null)
            {
                this.schemaTable = new DataTable(MessageCatalog.Decoder.GetString(43094));

                DataColumn ColumnName      = new DataColumn(MessageCatalog.Decoder.GetString(43120), typeof(string));
				DataColumn Ordinal         = new DataColumn(MessageCatalog.Decoder.GetString(43144), typeof(int));
				DataColumn ColumnSize      = new DataColumn(MessageCatalog.Decoder.GetString(43174), typeof(int));
				DataColumn NumericPrecision= new DataColumn(MessageCatalog.Decoder.GetString(43198), typeof(short));
				DataColumn NumericScale    = new DataColumn(MessageCatalog.Decoder.GetString(43234), typeof(short));
				DataColumn DataType        = new DataColumn(MessageCatalog.Decoder.GetString(43262), typeof(Type));
				DataColumn ProviderType    = new DataColumn(MessageCatalog.Decoder.GetString(43282), typeof(int));
				DataColumn IsLong          = new DataColumn(MessageCatalog.Decoder.GetString(43310), typeof(bool));
				DataColumn AllowDBNull     = new DataColumn(MessageCatalog.Decoder.GetString(43326), typeof(bool));
				DataColumn IsReadOnly      = new DataColumn(MessageCatalog.Decoder.GetString(43352), typeof(bool));
				DataColumn IsRowVersion    = new DataColumn(MessageCatalog.Decoder.GetString(43376), typeof(bool));
				DataColumn IsUnique        = new DataColumn(MessageCatalog.Decoder.GetString(43404), typeof(bool));
				DataColumn IsKey           = new DataColumn(MessageCatalog.Decoder.GetString(43424), typeof(bool));
				DataColumn IsAutoIncrement = new DataColumn(MessageCatalog.Decoder.GetString(43438), typeof(bool));

				DataColumn BaseSchemaName  = new DataColumn(MessageCatalog.Decoder.GetString(43472), typeof(string));
				DataColumn BaseCatalogName = new DataColumn(MessageCatalog.Decoder.GetString(43504), typeof(string));
				DataColumn BaseTableName   = new DataColumn(MessageCatalog.Decoder.GetString(43538), typeof(string));
				DataColumn BaseColumnName  = new DataColumn(MessageCatalog.Decoder.GetString(43568), typeof(string));

				// Default values fill any row cell that is not assigned explicitly.
				Ordinal.DefaultValue = 0;
				IsLong.DefaultValue = false;

				DataColumnCollection columns = this.schemaTable.Columns;

				columns.Add(ColumnName);
				columns.Add(Ordinal);
				columns.Add(ColumnSize);
				columns.Add(NumericPrecision);
				columns.Add(NumericScale);
				columns.Add(DataType);

				columns.Add(ProviderType);
				columns.Add(IsLong);
				columns.Add(AllowDBNull);

				columns.Add(IsReadOnly);
				columns.Add(IsRowVersion);
				columns.Add(IsUnique);
				columns.Add(IsKey);
				columns.Add(IsAutoIncrement);

				columns.Add(BaseSchemaName);
				columns.Add(BaseCatalogName);
				columns.Add(BaseTableName);
				columns.Add(BaseColumnName);

				for (int i = 0; i < fieldCount; i++) 
				{
					Field field = ((Recordset) recordset).Fields[i]; 
					DataRow row = this.schemaTable.NewRow();

					row[ColumnName]       = field.Name;
					row[Ordinal]          = i;
					row[ColumnSize]       = field.DefinedSize;
					row[NumericPrecision] = field.Precision;
					row[NumericScale]     = field.NumericScale;
					row[DataType]         = this.GetFieldType(i);
					row[ProviderType]     = field.Type;

					switch (field.Type)
					{
						case DataTypeEnum.adLongVarBinary  :
						case DataTypeEnum.adLongVarChar    :
						case DataTypeEnum.adLongVarWChar   :
							row[IsLong] = true;
							break;
						default :
							row[IsLong] = false;
							break;
					}

					// Key columns take nullability from adFldIsNullable and all other columns from
					// adFldMayBeNull.
					if (((field.Attributes & (int)FieldAttributeEnum.adFldKeyColumn) == (int)FieldAttributeEnum.adFldKeyColumn)){
						row[IsKey]        = true;
						row[AllowDBNull]  = ((int)FieldAttributeEnum.adFldIsNullable == (field.Attributes & (int)FieldAttributeEnum.adFldIsNullable));
					}
					else
					{
						row[IsKey]        = false;
						row[AllowDBNull]  = ((int)FieldAttributeEnum.adFldMayBeNull == (field.Attributes & (int)FieldAttributeEnum.adFldMayBeNull));
					}
					// A column counts as read-only only when neither the updatable flag nor the
					// unknown-updatable flag is set.
					row[IsReadOnly]      = (0 == ((int)(FieldAttributeEnum.adFldUpdatable | FieldAttributeEnum.adFldUnknownUpdatable) & field.Attributes));
					row[IsRowVersion]    = false;
					row[IsUnique]        = false;

					// These three values come from named ADO field properties rather than from
					// Field members, so they depend on what the provider supplies.
					row[IsAutoIncrement] = field.Properties[MessageCatalog.Decoder.GetString(43600)].Value;
					row[BaseTableName]   = field.Properties[MessageCatalog.Decoder.GetString(43634)].Value;
					row[BaseColumnName]  = field.Properties[MessageCatalog.Decoder.GetString(43664)].Value;

					this.pAddExtraInfo(i, row);

					this.schemaTable.Rows.Add(row);
					// Accepting each row leaves it in the Unchanged state, so the finished table
					// carries no pending changes.
					row.AcceptChanges();
				}
				int cnt = columns.Count;
				// Columns are marked read-only only after every row is filled, since the rows
				// above must still write to them.
				for(int i=0; i < cnt; i++) 
				{
					columns[i].ReadOnly = true;
				}
			}
			return this.schemaTable;
		}

		override public string GetString(int i)
		{
			object value = ((Recordset) recordset).get_Collect(i);
			if (value is string)
			{
				return (string) value;
			}
			// Non-string values, numbers for example, are turned into text with ToString.
			return value.ToString();
		}

		override public object GetValue(int i)
		{
			return ((Recordset) recordset).get_Collect(i);
		}

		override public Int32 GetValues(object[] values)
		{
			// Copies only as many values as both the array and the record allow. For example, a
			// 3-slot array on a 5-field record receives ordinals 0 to 2 and the method returns 3.
			int length = Math.Min(values.Length, fieldCount);
			for (int i = 0; i < length; i++)
			{
				values[i] = ((Recordset) recordset).get_Collect(i);
			}
			return length;
		}

		override public bool IsDBNull(int i)
		{
			// Compares against the shared DBNull.Value instance that ADO returns for null fields.
			return ((Recordset) recordset).get_Collect(i) == DBNull.Value;
		}

		override public bool NextResult()
		{
			// Only one result set is exposed, so there is never a next one.
			return false;
		}

		override public bool Read()
		{
			if (hasRows)
			{
				this.readCount++;
				// With rows A and B, the first call returns true on A without moving, the second
				// moves to B and returns true, and the third moves past the end, hits EOF and
				// returns false.
				if (this.readCount == 1)
				{
					return true;
				}
				// Once EOF is reached, later calls return false without calling MoveNext again.
				if (!((Recordset) recordset).EOF)
				{
					((Recordset) recordset).MoveNext();
					return !((Recordset) recordset).EOF;
				}
			}
			return false;
		}

		override public int Depth 
		{
			get { return(0);}
		}
		override public int FieldCount 
		{
			get { return this.fieldCount;}
		}
		override public bool HasRows 
		{
			get{ return this.hasRows;}
		}
		override public bool IsClosed 
		{
			get{ return (null == recordset);}
		}

		override public object this [int i]
		{
			get { return ((Recordset) recordset).get_Collect(i);}
		}

		/// <summary>
		/// Looks the name up through ADO's Fields collection directly, so it does not use the
		/// cached ordinal map that GetOrdinal builds.
		/// </summary>
		override public object this [string name]
		{
			get { return ((Recordset) recordset).Fields[name].Value;}
		}

		/// <summary>
		/// Passed in by the caller; the reader only stores the count and does not compute it.
		/// </summary>
		override public int RecordsAffected 
		{
			get { return recordsAffected;}
		}
	}
}
