/*
 * Logging contract with a severity level property and overloads that take plain text, format
 * arguments, a lazy text factory, or an exception.
 */
namespace RalviVik.Logging
{
    public enum Level
    {
        Debug = -1,
        Info = 1,
        Warning = 2,
        Error = 3,
        Critical = 4
    }

    public interface ILogger
    {
        Level Level { get; set; }

        void Log(Level level, string text);

        void Log(Level level, string format, params object[] arg);

        void Log(Level level, System.Func<string> textFunc);

        void Log(Level level, System.Exception x, string format = null, params object[] arg);
    }
}
