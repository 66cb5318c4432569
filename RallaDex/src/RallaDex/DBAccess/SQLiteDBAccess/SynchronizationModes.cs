namespace RallaDex.DBAccess.SQLiteDBAccess {
   /// <summary>
   /// Numbers do not rank durability: Off is 2, above Full at 1.
   /// </summary>
   public enum SynchronizationModes {
    /// <summary>
    /// Normal file flushing at critical moments.
    /// </summary>
    Normal = 0,
    /// <summary>
    /// Full flushing after all writes.
    /// </summary>
    Full = 1,
    /// <summary>
    /// Synchronization disabled; very risky.
    /// </summary>
    Off = 2
    
  }}
