// Stand-in for the maker's string and exception helpers.
using System;

namespace Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format with the current culture.
        /// </summary>
        public static string F(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// The exception's type and message, then those of each inner exception, then the stack trace.
        /// </summary>
        public static string GenerateInfo(this Exception exception)
        {
            var info = string.Empty;
            for (var current = exception; current != null; current = current.InnerException)
                info += "{0}: {1}{2}".F(current.GetType().FullName, current.Message, Environment.NewLine);
            return info + exception.StackTrace;
        }
    }
}
