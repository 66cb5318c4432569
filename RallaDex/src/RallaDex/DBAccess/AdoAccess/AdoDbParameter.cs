/*
 * Holds the settings of one command parameter as plain fields, with no validation or conversion.
 * AdoDbDirect binds row values through its common DbParameter members, chiefly SourceColumn,
 * SourceVersion, SourceColumnNullMapping and Value.
 */
using System.Runtime.CompilerServices;
using System;
using System.Data;
using System.Data.OracleClient;
using ADODB;



namespace RallaDex.DBAccess.AdoAccess
{
    #region 参数类
    public class AdoDbParameter : System.Data.Common.DbParameter
    {

        /// <summary>
        /// Does nothing, so DbType keeps whatever was last set, or the enum's default value if it
        /// was never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetDbType()
        {
            
        }

        DbType ftype;
        public override DbType DbType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ftype; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ftype = value; }
        }


        ParameterDirection fDirection;
        public override ParameterDirection Direction
        {
            // An unset direction (0, which is not a ParameterDirection member) reads as Input; any
            // value that was set is returned as is.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (fDirection == 0)return ParameterDirection.Input; else return fDirection; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (fDirection != value) fDirection = value; }
        }


        bool fNullable;
        public override bool IsNullable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fNullable; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fNullable = value; }
        }

        string fName;
        public override String ParameterName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fName = value; }
        }

        int fSize;
        public override Int32 Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fSize = value; }
        }

        /// <summary>
        /// Names the DataRow column whose value UpdateDataTable copies into Value. An empty name
        /// leaves this parameter's Value untouched.
        /// </summary>
        string fSrcCol;
        public override String SourceColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fSrcCol; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fSrcCol = value; }
        }

        /// <summary>
        /// When true, UpdateDataTable sends 1 or 0 for whether the column is null, in place of the
        /// column's value.
        /// </summary>
        bool fNullMap;
        public override bool SourceColumnNullMapping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fNullMap; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fNullMap = value; }
        }

        /// <summary>
        /// Defaults to Current. UpdateDataTable reads row values with this version, so parameters
        /// for deleted rows must be set to Original.
        /// </summary>
        DataRowVersion fRowVersion = DataRowVersion.Current;
        public override DataRowVersion SourceVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fRowVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fRowVersion = value;
            }
        }

        object fValue;
        public override object Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fValue = value; }
        }

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdoDbParameter()
        {

        }

        #endregion
    }
    #endregion

}
