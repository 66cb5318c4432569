using System;

namespace RallaDex.DBAccess.SQLiteDBAccess
{
    #region SQLiteConnectionFlags
    /// <summary>
    /// New members need distinct powers of two to combine by OR. Default shares 0 with None.
    /// </summary>
    [Flags]
    public enum SQLiteConnectionFlags
    {
        /// <summary>
        /// No options are set
        /// </summary>
        None = 0x0,
        /// <summary>
        /// Log all prepared statements
        /// </summary>
        LogPrepare = 0x1,
        /// <summary>
        /// Default flags
        /// </summary>
        Default = None,
    }
    #endregion
}
