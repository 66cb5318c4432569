namespace RallaDex.DBAccess.SQLiteDBAccess
{
    /// <summary>
    /// Update event type
    /// </summary>
    public enum UpdateEventType
    {
        /// <summary>
        /// Values are sparse, so casting any other int here gives an unnamed value.
        /// </summary>
        Delete = 9,
        Insert = 18,
        Update = 23,
    }
}
