/*
 * Builds the file-based logger that the static Log class uses.
 */
using RallaDex.Logger;

namespace LoggerFactories
{
    class LoggerFactory
    {
        internal static ILogger CreateFileLogger(string filePath)
        {
            return new LoggFile(filePath);
        }
    }
}
