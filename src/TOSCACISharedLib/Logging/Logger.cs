using System;
using System.Runtime.CompilerServices;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Logging
{
    /// <summary>
    /// Writes the client's log lines to the console: info to standard output, warnings and errors to standard error.
    /// Debug lines go to the trace listeners only.
    /// </summary>
    public static class Logger
    {
        public static void Debug(Type type, string message)
        {
            System.Diagnostics.Trace.WriteLine(Format("DEBUG", type, message));
        }

        public static void Info(Type type, string message)
        {
            Console.Out.WriteLine(Format("INFO", type, message));
        }

        public static void Warn(Type type, string message)
        {
            Console.Error.WriteLine(Format("WARN", type, message));
        }

        public static void Error(Type type, string message)
        {
            Console.Error.WriteLine(Format("ERROR", type, message));
        }

        /// <summary>
        /// Gets the name of the calling method.
        /// </summary>
        public static string GetCurrentMethod([CallerMemberName] string memberName = "")
        {
            return memberName;
        }

        private static string Format(string level, Type type, string message)
        {
            return $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {type?.Name}: {message}";
        }
    }
}
