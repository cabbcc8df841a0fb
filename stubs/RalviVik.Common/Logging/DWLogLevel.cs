// Stand-in for RalviVik.Common.Logging.DWLogLevel of the maker's common library (not in the repository).
namespace RalviVik.Common.Logging
{
    /// <summary>
    /// Message and publisher levels, lowest first. None (0) is no level: a publisher at None writes nothing.
    /// </summary>
    public enum DWLogLevel
    {
        None = 0,
        Trace,
        Debug,
        Info,
        Warning,
        Error,
        Exception,
        Critical
    }
}
