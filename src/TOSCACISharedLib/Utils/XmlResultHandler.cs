/*
 * Passes each result it receives to an IXmlWriter for one fixed file. LocalEntryExecutor calls it
 * after every finished entry, so the file holds the latest result. Without a path it only warns,
 * and resultType appears only in the debug line.
 */
using System.Reflection;
using System.Xml;
using TOSCAContinuousIntegration.TOSCACISharedLib.Contracts;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Utils
{
    /// <summary>
    /// Writes each result document it gets to the result file, replacing the previous one.
    /// </summary>
    public class XmlResultHandler : IXmlResultHandler
    {
        private readonly IXmlWriter writer;
        private readonly string resultType;

        public XmlResultHandler(string resultFilePath, IXmlWriter writer, string resultType)
        {
            ResultFilePath = resultFilePath;
            this.writer = writer;
            this.resultType = resultType;
        }

        public string ResultFilePath { get; }

        public void HandleResult(XmlDocument result)
        {
            // Checked on every call, so a missing path gives a warning each time instead of an
            // error.
            if (string.IsNullOrEmpty(ResultFilePath))
            {
                Logger.Warn(MethodBase.GetCurrentMethod().DeclaringType, "No result file path: the result is not written.");
                return;
            }

            Logger.Debug(MethodBase.GetCurrentMethod().DeclaringType, $"Writing {resultType} result to >{ResultFilePath}<");
            // The writer decides how the existing file is replaced.
            writer.Write(result, ResultFilePath);
        }
    }
}
