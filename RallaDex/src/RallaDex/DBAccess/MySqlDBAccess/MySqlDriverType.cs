/*
 * Three MySQL driver kinds, valued implicitly 0 to 2, with Native first.
 */
namespace RallaDex.DBAccess.MySqlDBAccess
{
  public enum MySqlDriverType
  {
    Native,
    Client,
    Embedded
  }
}
