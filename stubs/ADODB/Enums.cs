// Replaces the enums of the ADODB COM interop (ADO) that RallaDex uses; the values are ADO's.
namespace ADODB
{
    /// <summary>
    /// ADO's enums cut down to the members this program uses, with ADO's values; any other member
    /// of the real enums, such as further cursor or lock types, is absent here.
    /// </summary>
    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1
    }

    public enum DataTypeEnum
    {
        adSmallInt = 2,
        adInteger = 3,
        adSingle = 4,
        adDouble = 5,
        adCurrency = 6,
        adDate = 7,
        adBoolean = 11,
        adVariant = 12,
        adDecimal = 14,
        adTinyInt = 16,
        adUnsignedTinyInt = 17,
        adUnsignedSmallInt = 18,
        adUnsignedInt = 19,
        adBigInt = 20,
        adUnsignedBigInt = 21,
        adChar = 129,
        adWChar = 130,
        adDBDate = 133,
        adDBTime = 134,
        adVarChar = 200,
        adLongVarChar = 201,
        adVarWChar = 202,
        adLongVarWChar = 203,
        adVarBinary = 204,
        adLongVarBinary = 205
    }

    public enum FieldAttributeEnum
    {
        adFldUpdatable = 0x4,
        adFldUnknownUpdatable = 0x8,
        adFldIsNullable = 0x20,
        adFldMayBeNull = 0x40,
        adFldKeyColumn = 0x8000
    }

    public enum CursorTypeEnum
    {
        adOpenKeyset = 1
    }

    public enum LockTypeEnum
    {
        adLockReadOnly = 1,
        adLockOptimistic = 3
    }

    public enum CommandTypeEnum
    {
        adCmdText = 1,
        adCmdStoredProc = 4,
        adCmdTableDirect = 512
    }

    public enum ParameterDirectionEnum
    {
        adParamInput = 1,
        adParamOutput = 2,
        adParamInputOutput = 3,
        adParamReturnValue = 4
    }

    public enum SeekEnum
    {
        adSeekFirstEQ = 1
    }

    public enum AffectEnum
    {
        adAffectCurrent = 1
    }

    public enum SchemaEnum
    {
        adSchemaPrimaryKeys = 28
    }
}
