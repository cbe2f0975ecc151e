// Stand-in for the maker's log levels, from the least to the most severe; persisted by name.
namespace Common.Enums
{
    public enum LogLevel
    {
        Debug,
        Info,
        Normal,
        Warn,
        Warning,
        Error,
        Exception,
        Critical,
        Fatal
    }
}
