/*
 * Text encodings for SQLite collations, valued 1 to 3, so zero matches none.
 */
namespace RallaDex.DBAccess.SQLiteDBAccess
{
    public enum CollationEncodingEnum
    {
        UTF8 = 1,
        UTF16LE = 2,
        UTF16BE = 3,
    }
}
