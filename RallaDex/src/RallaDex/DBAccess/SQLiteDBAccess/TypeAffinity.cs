using System;

namespace RallaDex.DBAccess.SQLiteDBAccess {
  /// <summary>
  /// Type affinity
  /// </summary>
  public enum TypeAffinity {
    /// <summary>
    /// Not used
    /// </summary>
    Uninitialized = 0,
    /// <summary>
    /// All integers
    /// </summary>
    Int64 = 1,
    /// <summary>
    /// All floats
    /// </summary>
    Double = 2,
    /// <summary>
    /// All text
    /// </summary>
    Text = 3,
    /// <summary>
    /// All blob
    /// </summary>
    Blob = 4,
    /// <summary>
    /// The NULL type.
    /// </summary>
    Null = 5,

    //
    // NOTE: These are internal use only.
    //

    /// <summary>
    /// Internal use only.
    /// </summary>
    DateTime = 10,
    /// <summary>
    /// Internal use only.
    /// </summary>
    None = 11
  }
}
