/*
 * Connection transport choices for MySQL, valued implicitly from Sockets as 0.
 */
namespace RallaDex.DBAccess.MySqlDBAccess
{
  public enum MySqlConnectionProtocol
  {
    Sockets,
    NamedPipe,
    UnixSocket,
    SharedMemory
  }
}
