namespace RallaDex.DBAccess.SQLiteDBAccess {
  /// <summary>
  /// Default shares value 1 with ISO8601, so ToString on that value may print either name.
  /// </summary>
  public enum SQLiteDateFormats {
    Ticks = 0,
    /// <summary>
    /// How SQLite returns dates.
    /// </summary>
    ISO8601 = 1,// Default 
    JulianDay = 2,
    UnixEpoch = 3,
    InvariantCulture = 4,
    CurrentCulture = 5,
    /// <summary>
    /// Class default.
    /// </summary>
    Default = ISO8601,
  }

}
