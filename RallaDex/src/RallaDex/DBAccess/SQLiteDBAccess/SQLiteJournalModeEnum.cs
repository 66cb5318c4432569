using System;

namespace RallaDex.DBAccess.SQLiteDBAccess {
  public enum SQLiteJournalModeEnum {
    /// <summary>
    /// Use the default journal mode already configured in the database.
    /// </summary>
    Default = -1, // NOTE: Must not conflict with other enum values.

    /// <summary>
    /// New members must avoid -1, which Default holds outside the 0 to 5 range.
    /// </summary>
    Delete = 0, Persist = 1, Off = 2, Truncate = 3, Memory = 4, Wal = 5,
  }
}
