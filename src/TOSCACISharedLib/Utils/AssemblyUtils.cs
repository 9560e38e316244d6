using System.Reflection;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Utils
{
    /// <summary>
    /// GetEntryAssembly can be null when unmanaged code starts the process, so this library's
    /// version is used then.
    /// </summary>
    public static class AssemblyUtils
    {
        /// <summary>
        /// The version of the running program.
        /// </summary>
        public static string AssemblyVersion =>
            (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
    }
}
