/*
 * Symbolic names for a subset of MySQL server error numbers, for example DuplicateKeyEntry is
 * 1062; the members are not in numeric order.
 */
namespace RallaDex.DBAccess.MySqlDBAccess
{
  public enum MySqlErrorCode
  {
    AnonymousUser = 1131,
    DuplicateKey = 1022,
    DuplicateKeyEntry = 1062,
    DuplicateKeyName = 1061,
    HostNotPrivileged = 1130,
    KeyNotFound = 1032,
    PacketTooLarge = 1153,
    PasswordNoMatch = 1133,
    PasswordNotAllowed = 1132,
    UnableToConnectToHost = 1042,
  }
}
