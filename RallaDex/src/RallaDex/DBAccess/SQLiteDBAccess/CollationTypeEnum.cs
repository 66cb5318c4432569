/*
 * SQLite collation kinds; Custom is 0, so the enum's default value means Custom.
 */
namespace RallaDex.DBAccess.SQLiteDBAccess
{
    public enum CollationTypeEnum
    {
        Binary = 1,
        NoCase = 2,
        Reverse = 3,
        Custom = 0,
    }
}
