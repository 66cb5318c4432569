/*
 * Kinds of SQLite user function: Scalar 0, Aggregate 1, Collation 2.
 */
namespace RallaDex.DBAccess.SQLiteDBAccess
{
    public enum FunctionType
    {
        Scalar = 0,
        Aggregate = 1,
        Collation = 2,
    }
}
